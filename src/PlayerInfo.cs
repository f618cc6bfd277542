/*
 * Singleton that survives scene loads and holds shared progress: challenge flags, safe and key
 * state, the exit used and the current interactable. A later copy destroys itself in Awake. Once
 * all three challenges are done, it loads the win screen and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerInfo : MonoBehaviour
{
    public static PlayerInfo Instance { get; private set; }
    public Interactable currentInteractable;
    public bool[] completed = new bool[3];
    public bool safeOpened = false;
    public bool hasKey = false;
    public int exit = 0;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if(Instance != this)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Update()
    {
        if(completed[0] && completed[1] && completed[2])
        {
            SceneManager.LoadScene("WinScreen");
            Destroy(gameObject);
        }
    }
}
