/*
 * Once the key is held, opens the puzzle canvas and freezes player movement and input.
 */
using UnityEngine;

public class PuzzleInteractable : Interactable
{
    public Canvas ui;

    public override void Interact()
    {
        if (gameObject.activeInHierarchy && PlayerInfo.Instance.hasKey)
        {
            ui.gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().occupied = true;
        }
    }
}
