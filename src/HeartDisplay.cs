/*
 * At scene start, hides each of the three objects whose matching challenge flag in PlayerInfo is
 * still false.
 */
using UnityEngine;

public class HeartDisplay : MonoBehaviour
{
    public GameObject[] objs = new GameObject[3];

    private void Start()
    {
        for (int i = 0; i < 3; i++)
        {
            if (!PlayerInfo.Instance.completed[i])
            {
                objs[i].SetActive(false);
            }
        }
    }
}
