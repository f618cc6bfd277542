/*
 * While active, gives the key once and plays the attached sound; later interactions do nothing.
 */
using UnityEngine;

public class KeyInteractable : Interactable
{
    public override void Interact()
    {
        if (gameObject.activeInHierarchy && !PlayerInfo.Instance.hasKey)
        {
            GetComponent<AudioSource>().Play();
            PlayerInfo.Instance.hasKey = true;
        }
    }
}
