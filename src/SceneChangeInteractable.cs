/*
 * While active, loads the named scene and sets exit to 0, so SpawnLocation leaves the player at
 * its scene position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChangeInteractable : Interactable
{
    public string sceneName;
    public override void Interact()
    {
        if (gameObject.activeInHierarchy)
        {
            PlayerInfo.Instance.exit = 0;
            SceneManager.LoadScene(sceneName);
        }
    }
}
