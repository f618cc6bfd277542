/*
 * Drives the game through Program.Run the way a player would, one command string at a time, and
 * checks scene names, positions, shown objects and PlayerInfo progress. xUnit makes a new instance
 * for each test, so the constructor's Program.Start gives every test a fresh run. The walks here
 * move the player 5 units a second: one second right from 0 reaches the door at 5, and three
 * seconds reach the one at 15.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one static world, so the tests stay in this one class, which runs them one at a time.
public class GameTests
{
    public GameTests()
    {
        Program.Start();
    }

    static PlayerInfo Info => PlayerInfo.Instance;

    static string Current => Info.currentInteractable.name;

    static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    static float X => Player.transform.position.x;

    /// <summary>
    /// Find sees only active objects, so this throws for an object that is hidden.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static bool Shown(string name) => GameObject.Find(name) != null;

    static bool Occupied => Get<PlayerControl>("Player").occupied;

    static string Play(params string[] commands)
    {
        string status = null;
        foreach (var command in commands)
        {
            // Only the status of the last command is returned.
            status = Program.Run(command);
        }
        return status;
    }

    [Fact]
    public void MenuPlayLoadsTheHallwayAndExitQuits()
    {
        Assert.StartsWith("Hallway ", Play("click Menu Play"));
        Program.Start();
        Play("click Menu Exit");
        Assert.True(Application.HasQuit);
    }

    [Fact]
    public void WalkingMovesFlipsAndAnimatesThePlayerUnlessOccupied()
    {
        // The player starts at 0 in the SafeRoom: 0.4 s right and then 1 s left leaves it 0.6 s of
        // walking left of 0, which is -3.
        Play("click Menu Play", "right 1", "space", "right 0.4");
        Assert.True(Get<SpriteRenderer>("Player").flipX);
        Assert.Equal(1, Get<Animator>("Player").GetFloat("speed"));
        Play("left 1");
        Assert.Equal(-3, X, 3);
        Assert.False(Get<SpriteRenderer>("Player").flipX);

        // At the door, with a panel open: no step, no door, no shift.
        Get<PlayerControl>("Player").occupied = true;
        // The player stands on the door at -3, so only occupied keeps space from loading the
        // Hallway.
        Assert.StartsWith("SafeRoom ", Play("right 0.4", "space", "tab"));
        Assert.Equal(-3, X, 3);
        Assert.Equal(0, Get<Animator>("Player").GetFloat("speed"));
        Assert.True(Shown("Normal"));
    }

    [Fact]
    public void TheNewestTriggerIsTheTargetAndADoorLoadsItsSceneWithExitZero()
    {
        // Three seconds right passes the Safe and Melody doors and ends on the Puzzle door, the
        // last one entered.
        Play("click Menu Play", "right 3");
        Assert.Equal("PuzzleDoor", Current);
        Info.exit = 2;
        Assert.StartsWith("PuzzleRoom ", Play("space"));
        Assert.Equal(0, Info.exit);

        // Into the key's trigger, then the board's, which overlaps it; then out of the key's.
        Play("right 0.9");
        Assert.Equal("Board", Current);
    }

    [Fact]
    public void ShiftingSwapsTheWorldsOncePerShiftSound()
    {
        // Right 1 and space enter the SafeRoom. The second tab comes while the first shift's 0.5 s
        // sound still plays, so the worlds stay swapped.
        Play("click Menu Play", "right 1", "space", "tab", "tab");
        Assert.False(Shown("Normal"));
        Assert.True(Get<AudioSource>("Ghost").isPlaying);
        Assert.Equal("ghost", Get<Animator>("Player").runtimeAnimatorController.name);
        Play("wait 0.5", "tab");
        Assert.True(Get<AudioSource>("Normal").isPlaying);
        Assert.Equal("normal", Get<Animator>("Player").runtimeAnimatorController.name);

        // Half a second after the Hallway's first roll, its shift sound is over and no roll is due.
        Play("left 0.6", "space", "wait 0.5");
        var randomShift = Get<RandomShift>("RandomShift");
        // With the delay and chance cleared, the next frame's roll must toggle the Ghost world.
        randomShift.delay = randomShift.chanceToShift = 0;
        bool ghost = Shown("Ghost");
        Play("wait 0.02");
        Assert.NotEqual(ghost, Shown("Ghost"));
    }

    [Fact]
    public void TheSafeOpensOnlyForItsCodeAndStaysOpen()
    {
        // From x 0 in the SafeRoom, 0.6 s right reaches the Safe at 3.
        Play("click Menu Play", "right 1", "space", "right 0.6", "space", "type Code 1338", "click SafeUI Confirm");
        Assert.False(Info.safeOpened);
        Assert.True(Occupied);
        Play("click SafeUI Exit");
        Assert.False(Shown("SafePanel") || Occupied);

        Play("space", "type Code 1337", "click SafeUI Confirm");
        Assert.True(Info.safeOpened);
        Assert.False(Shown("Safe") || Shown("SafePanel") || Occupied);
        // The walk goes left to the door at -3, back through the Hallway, and into a rebuilt
        // SafeRoom. The Safe stays hidden there, so the opening outlives the scene.
        Play("left 1.2", "space", "right 1", "space");
        Assert.False(Shown("Safe"));
    }

    [Fact]
    public void TheDemonSolvesTheSafeRoomOnlyAfterTheSafeIsOpen()
    {
        // 1.2 s right reaches the Demon at 6, and tab shows the ghost world it belongs to.
        Play("click Menu Play", "right 1", "space", "right 1.2", "tab");
        Assert.Equal("Demon", Current);
        Assert.StartsWith("SafeRoom ", Play("space"));
        // Waiting 0.5 s lets the shift sound end so the tab counts. The player then goes back to
        // the Safe at 3 and on to the Demon at 6.
        Play("wait 0.5", "tab", "left 0.6", "space", "type Code 1337", "click SafeUI Confirm", "right 0.6", "tab");
        Assert.StartsWith("Hallway ", Play("space"));
        Assert.True(Info.completed[0]);
    }

    [Fact]
    public void TheMelodyInOrderSolvesTheRoomAndAWrongNoteRestartsIt()
    {
        Play("click Menu Play", "right 2", "space");
        var finish = Get<AudioSource>("Melody");
        // Note 2, then 1 where 0 is due: the sequence restarts, so the 0 and 1 after it are wrong too.
        Play("right 1.4", "space", "left 0.4", "space", "left 0.4", "space", "right 0.4", "space");
        Assert.False(finish.isPlaying);
        // x 7, 3 and 5 are Notes 2, 0 and 1, matching noteOrder.
        Play("right 0.4", "space", "left 0.8", "space", "right 0.4", "space");
        Assert.True(finish.isPlaying);
        Assert.False(Get<AudioSource>("Normal").isPlaying);
        // 2.1 s outlasts the 2 s finish clip.
        Assert.StartsWith("Hallway ", Play("wait 2.1"));
        Assert.True(Info.completed[1]);
        Assert.Equal(10, X, 3);
    }

    [Fact]
    public void TheKeyOpensTheBoardAndNinePlacedPiecesSolveIt()
    {
        // 0.9 s right from 0 lands at 4.5, on the Board alone; without the key the panel stays
        // hidden.
        Play("click Menu Play", "right 3", "space", "right 0.9", "space");
        Assert.False(Shown("PuzzlePanel"));
        // 0.4 s left puts the player at 2.5, on the Key alone. The second press comes after the 1
        // s pickup sound and leaves it silent.
        Play("left 0.4", "space", "wait 1", "space");
        Assert.True(Info.hasKey);
        Assert.False(Get<AudioSource>("Key").isPlaying);

        Play("right 0.4", "space", "click PuzzlePanel SelectPiece 0", "click PuzzlePanel SelectSpot 1");
        var spots = Get<Puzzle>("PuzzlePanel").puzzle;
        Assert.Equal("piece0", spots[1].sprite.name);
        Play("click PuzzlePanel SelectSpot 0", "click PuzzlePanel SelectPiece 0");
        Assert.Null(spots[1].sprite);
        Play("click PuzzlePanel Exit");
        Assert.False(Shown("PuzzlePanel") || Occupied);

        Play("space");
        // Piece i on spot i for all nine solves the board, and the player returns to Spawn2 at 15.
        for (int i = 0; i < 9; i++)
        {
            Play("click PuzzlePanel SelectPiece " + i, "click PuzzlePanel SelectSpot " + i);
        }
        Assert.True(Info.completed[2]);
        Assert.Equal(15, X, 3);
    }

    [Fact]
    public void ProgressOutlivesTheScenesUntilTheWinScreen()
    {
        Play("click Menu Play");
        var info = Info;
        info.completed[1] = true;
        // This leaves and reenters the Hallway by the SafeRoom, so progress must survive two scene
        // loads.
        Play("right 1", "space", "left 0.6", "space");
        Assert.Same(info, Info);
        Assert.Single(Engine.Objects, obj => obj.name == "PlayerInfo");
        Assert.Equal(new[] { false, true, false }, new[] { "Heart0", "Heart1", "Heart2" }.Select(Shown));

        info.completed[0] = info.completed[2] = true;
        Assert.Equal("WinScreen", Play("wait 0.04"));
        // The first click leads to MainMenu and the second to the Hallway, where progress starts
        // over.
        Assert.StartsWith("Hallway ", Play("click Menu Play", "click Menu Play"));
        Assert.Equal(new[] { false, false, false }, Info.completed);
    }
}
