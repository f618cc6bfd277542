/*
 * While active, opens its canvas and sets the player occupied, stopping movement and keys until
 * the panel closes.
 */
using UnityEngine;

public class UIInteractable : Interactable
{
    public Canvas ui;

    public override void Interact()
    {
        if (gameObject.activeInHierarchy)
        {
            ui.gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().occupied = true;
        }
    }
}
