/*
 * Forwards interaction to the manager, which assigns itself to each note in Start.
 */
using UnityEngine;

public class NoteInteractable : Interactable
{
    public NoteInteractionManager manager;

    public override void Interact()
    {
        manager.AddNote(this);
    }
}
