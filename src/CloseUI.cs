/*
 * Hides this panel and returns control to the player-tagged object.
 */
using UnityEngine;

public class CloseUI : MonoBehaviour
{
    public void Exit()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().occupied = false;
        gameObject.SetActive(false);
    }
}
