/*
 * Quits the application when used as a button callback.
 */
using UnityEngine;

public class ExitUI : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }
}
