/*
 * Builds each scene in code by registering a builder method per scene name, loads the main menu,
 * then reads commands from standard input until input ends or the game quits. Run turns each
 * command into one of four inputs: the axis held for some frames, a key press, a message sent to a
 * named object, or text put into an input field. It then reports the scene and the state of the
 * player and of progress. The builders share small helpers: Make places an object at x under an
 * optional parent, Trigger adds a trigger collider before the component, and PlayScene makes what
 * the Hallway and the three rooms need.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: builds the game's scenes from the scripts, as the engine would from its scene files,
/// and runs frames from commands typed one a line.
/// </summary>
public static class Program
{
    const string Usage = "usage: right|left|wait S, space, tab, click OBJECT METHOD [N], type OBJECT TEXT, look";
    /// <summary>
    /// Shared by every play scene: the player's Animator starts on normal and ShiftHandler gets
    /// both, so Status can report the one in use by its name.
    /// </summary>
    static readonly RuntimeAnimatorController normal = new RuntimeAnimatorController { name = "normal" };
    static readonly RuntimeAnimatorController ghost = new RuntimeAnimatorController { name = "ghost" };

    public static void Main()
    {
        Start();
        string line;
        // HasQuit is checked before each read, so a command that quits ends the loop without
        // waiting for another line.
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        // Reset also destroys objects kept across loads, so calling Start again, as the tests do,
        // begins with nothing left from the last run.
        Engine.Reset();
        SceneManager.Register("MainMenu", () => Menu("Hallway"));
        SceneManager.Register("Hallway", Hallway);
        SceneManager.Register("SafeRoom", SafeRoom);
        SceneManager.Register("MelodyRoom", MelodyRoom);
        SceneManager.Register("PuzzleRoom", PuzzleRoom);
        SceneManager.Register("WinScreen", () => Menu("MainMenu"));
        // LoadScene only marks the scene as pending. The RunFrame after it builds the menu, and
        // because the build comes first in the frame, the menu's scripts get Awake, OnEnable and
        // Start in that same frame.
        SceneManager.LoadScene("MainMenu");
        Engine.RunFrame();
    }

    public static string Run(string line)
    {
        // An empty line gives no words, so words[0] throws and the catch answers with the usage
        // text.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "right":
                case "left":
                case "wait":
                    // Seconds become whole frames of 0.02 s: "right 0.4" gives 0.4 / 0.02 = 20
                    // frames and "right 1" gives 50, and rounding absorbs float error. A missing
                    // or unparsable number throws and gets the usage text.
                    int frames = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime);
                    Input.horizontal = words[0] == "right" ? 1 : words[0] == "left" ? -1 : 0;
                    for (int frame = 0; frame < frames; frame++)
                    {
                        Engine.RunFrame();
                    }
                    Input.horizontal = 0;
                    return Status();
                case "look":
                    return string.Join(", ", Engine.Objects.Where(obj => obj.activeInHierarchy).Select(obj => $"{obj.name} {obj.transform.position.x:0.00}"));
                case "space":
                case "tab":
                    Input.Press(Enum.Parse<KeyCode>(words[0], true));
                    break;
                case "click":
                    // The number, when given, is passed as an int argument, otherwise null. Find
                    // gives null for an unknown or hidden object, and the call on it throws, which
                    // gives the usage text. An exception inside the script's own method is printed
                    // by Engine.Send instead.
                    GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
                    break;
                case "type":
                    GameObject.Find(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
                    break;
                default:
                    return Usage;
            }
        }
        catch (Exception)
        {
            return Usage;
        }
        // The frame that takes the key or the click, then one for a scene load that it asks for.
        Engine.RunFrame();
        Engine.RunFrame();
        return Status();
    }

    static string Status()
    {
        string status = SceneManager.ActiveSceneName;
        // Only play scenes make an object tagged Player, so the menus report the scene name alone.
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            var animator = player.GetComponent<Animator>();
            status += $" x={player.transform.position.x:0.00} flipX={player.GetComponent<SpriteRenderer>().flipX} speed={animator.GetFloat("speed")}"
                + $" controller={animator.runtimeAnimatorController.name} occupied={player.GetComponent<PlayerControl>().occupied}";
        }
        var info = PlayerInfo.Instance;
        if (info != null)
        {
            status += $" current={(info.currentInteractable == null ? "none" : info.currentInteractable.name)} completed={string.Join(",", info.completed)}"
                + $" safeOpened={info.safeOpened} hasKey={info.hasKey} exit={info.exit}";
        }
        return status;
    }

    /// <summary>
    /// The same layout serves MainMenu, which leads to the Hallway, and WinScreen, which leads back
    /// to MainMenu.
    /// </summary>
    static void Menu(string sceneName)
    {
        var menu = Make("Menu");
        menu.AddComponent<SceneChangeUI>().sceneName = sceneName;
        menu.AddComponent<ExitUI>();
    }

    static void Hallway()
    {
        PlayScene();
        // Doors stand at x 5, 10 and 15, and Spawn1 and Spawn2 share x with the Melody and Puzzle
        // doors.
        Door("SafeDoor", 5, "SafeRoom");
        Door("MelodyDoor", 10, "MelodyRoom");
        Door("PuzzleDoor", 15, "PuzzleRoom");
        var spawn = Make("SpawnLocation").AddComponent<SpawnLocation>();
        spawn.spawn1 = Make("Spawn1", 10);
        spawn.spawn2 = Make("Spawn2", 15);
        spawn.player = GameObject.Find("Player");
        var hearts = Make("HeartDisplay").AddComponent<HeartDisplay>();
        for (int i = 0; i < 3; i++)
        {
            // The hearts sit at x 0, 1 and 2 as children of HeartDisplay, so they are shown only
            // while it is.
            hearts.objs[i] = Make("Heart" + i, i, hearts.gameObject);
        }
        Make("RandomShift").AddComponent<RandomShift>();
    }

    static void SafeRoom()
    {
        var shift = PlayScene();
        Door("Door", -3, "Hallway");
        var safeUI = Make("SafeUI").AddComponent<SafeUI>();
        Sound(safeUI.gameObject, "reward", 1);
        // The Safe is a child of the normal world and the Demon a child of the ghost world, so
        // each can be found or touched only while its world is shown.
        safeUI.safe = Trigger<UIInteractable>("Safe", 3, shift.normalWorld);
        safeUI.safe.ui = Panel("SafePanel");
        safeUI.ui = safeUI.safe.ui.gameObject;
        // As a child of the hidden panel, the Code field can be found only while the panel is
        // shown.
        safeUI.field = Make("Code", 0, safeUI.ui).AddComponent<InputField>();
        Trigger<DemonInteractable>("Demon", 6, shift.altWorld);
    }

    static void MelodyRoom()
    {
        var shift = PlayScene();
        Door("Door", -3, "Hallway");
        var melody = Make("Melody").AddComponent<NoteInteractionManager>();
        Sound(melody.gameObject, "finish", 2);
        // Notes 0, 1 and 2 stand at x 3, 5 and 7.
        melody.noteInteractables = Enumerable.Range(0, 3).Select(i => Trigger<NoteInteractable>("Note" + i, 3 + 2 * i)).ToArray();
        melody.noteOrder = new[] { 2, 0, 1 };
        melody.other = shift.normalWorld.GetComponent<AudioSource>();
    }

    static void PuzzleRoom()
    {
        PlayScene();
        Door("Door", -3, "Hallway");
        // Triggers have width 1 and sit at x 3 and 4. A player within one unit of both, such as at
        // 3.5, touches the two at once.
        Sound(Trigger<KeyInteractable>("Key", 3).gameObject, "pickup", 1);
        var board = Trigger<PuzzleInteractable>("Board", 4);
        board.ui = Panel("PuzzlePanel");
        // Puzzle and CloseUI go on the panel itself, so a click sent to PuzzlePanel reaches both.
        var puzzle = board.ui.gameObject.AddComponent<Puzzle>();
        board.ui.gameObject.AddComponent<CloseUI>();
        for (int i = 0; i < 9; i++)
        {
            puzzle.images[i] = Make("Piece" + i, 0, board.ui.gameObject).AddComponent<Image>();
            puzzle.images[i].sprite = new Sprite { name = "piece" + i };
            puzzle.puzzle[i] = Make("Spot" + i, 0, board.ui.gameObject).AddComponent<Image>();
        }
    }

    static ShiftHandler PlayScene()
    {
        Make("PlayerInfo").AddComponent<PlayerInfo>();
        var player = Make("Player");
        player.tag = "Player";
        // A Rigidbody2D with a collider that is not a trigger makes the player the body side when
        // CheckTriggers pairs it with triggers.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>().runtimeAnimatorController = normal;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<PlayerControl>();
        var shift = Make("ShiftHandler").AddComponent<ShiftHandler>();
        Sound(shift.gameObject, "shift", 0.5f);
        shift.normal = normal;
        shift.ghost = ghost;
        shift.normalWorld = World("Normal");
        shift.altWorld = World("Ghost");
        shift.altWorld.SetActive(false);
        return shift;
    }

    static GameObject World(string name)
    {
        var world = Make(name);
        world.AddComponent<BGMPlayer>();
        // No AudioSource is added here, so this line relies on BGMPlayer bringing one:
        // AddComponent first adds any type named by a RequireComponent attribute on the added
        // type.
        world.GetComponent<AudioSource>().clip = new AudioClip { name = name + " music", length = 120 };
        return world;
    }

    static void Door(string name, float x, string sceneName)
    {
        Trigger<SceneChangeInteractable>(name, x).sceneName = sceneName;
    }

    static T Trigger<T>(string name, float x, GameObject parent = null) where T : Component
    {
        var made = Make(name, x, parent);
        made.AddComponent<Collider2D>().isTrigger = true;
        return made.AddComponent<T>();
    }

    static Canvas Panel(string name)
    {
        var panel = Make(name);
        panel.SetActive(false);
        return panel.AddComponent<Canvas>();
    }

    static void Sound(GameObject owner, string clipName, float seconds)
    {
        owner.AddComponent<AudioSource>().clip = new AudioClip { name = clipName, length = seconds };
    }

    static GameObject Make(string name, float x = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, 0);
        // A null parent leaves the object at the root of the hierarchy.
        made.transform.parent = parent?.transform;
        return made;
    }
}
