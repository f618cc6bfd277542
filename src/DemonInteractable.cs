/*
 * Once the safe is open, interacting marks the first challenge complete and loads the hallway with
 * exit 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DemonInteractable : Interactable
{
    public override void Interact()
    {
        if (gameObject.activeInHierarchy && PlayerInfo.Instance.safeOpened)
        {
            PlayerInfo.Instance.completed[0] = true;
            PlayerInfo.Instance.exit = 0;
            SceneManager.LoadScene("Hallway");
        }
    }
}
