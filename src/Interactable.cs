/*
 * Base for trigger objects: any collider entering makes this the shared current interactable,
 * which the space key then calls.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        PlayerInfo.Instance.currentInteractable = this;
    }

    protected virtual void OnTriggerExit2D(Collider2D collision)
    {
        // Clears only if still current, so leaving an earlier trigger keeps a newer one.
        if (PlayerInfo.Instance.currentInteractable == this)
        {
            PlayerInfo.Instance.currentInteractable = null;
        }
    }

    public virtual void Interact() { }
}
