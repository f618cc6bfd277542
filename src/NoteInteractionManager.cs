/*
 * Runs a note-order puzzle: each note reports presses through AddNote, which accepts them only in
 * the order given by noteOrder and restarts on any wrong note. After the whole sequence, Update
 * starts this object's clip and stops the other source. When that clip ends, it marks the second
 * challenge complete and loads the hallway.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoteInteractionManager : MonoBehaviour
{
    /// <summary>
    /// A note's position in this array is its index; noteOrder lists these indices.
    /// </summary>
    public NoteInteractable[] noteInteractables;

    public int[] noteOrder;

    int[] currentNotes;
    int currentNote = 0;

    bool won = false;
    bool started = false;

    public AudioSource other;

    void Start()
    {
        for (int i = 0; i < noteInteractables.Length; i++)
        {
            noteInteractables[i].manager = this;
        }
        // Sized to noteOrder so each accepted step has a slot.
        currentNotes = new int[noteOrder.Length];
        ResetNotes();
    }

    public void AddNote(NoteInteractable n)
    {
        int index = -1;
        for (int i = 0; i < noteInteractables.Length; i++)
        {
            if (n == noteInteractables[i])
            {
                index = i;
                break;
            }
        }
        // Notes not listed in noteInteractables, or pressed after the last one, are ignored.
        if(index != -1 && currentNote < noteOrder.Length)
        {
            // Example: with noteOrder {2,0,1}, pressing 2 then 0 gives currentNote 2; pressing 1
            // completes it, and anything else resets to 0.
            if (index == noteOrder[currentNote])
            {
                currentNotes[currentNote] = index;
                currentNote++;
                if (currentNote == currentNotes.Length)
                {
                    won = true;
                }
            }
            else
            {
                currentNote = 0;
                ResetNotes();
            }
        }
    }

    void Update()
    {
        // Starts the win clip only once the source is silent.
        if(won && !GetComponent<AudioSource>().isPlaying)
        {
            started = true;
            won = false;
            GetComponent<AudioSource>().Play();
            other.Stop();
        }
        // started stays true, so the scene loads on the first frame the win clip isn't playing.
        if(started && !GetComponent<AudioSource>().isPlaying)
        {
            PlayerInfo.Instance.completed[1] = true;
            PlayerInfo.Instance.exit = 1;
            SceneManager.LoadScene("Hallway");
        }
    }

    void ResetNotes()
    {
        for (int i = 0; i < currentNotes.Length; i++)
        {
            currentNotes[i] = -1;
        }
    }
}
