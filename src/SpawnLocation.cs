/*
 * After a challenge returns here, moves the player to that exit's spawn: 1 to spawn1, 2 to spawn2,
 * anything else unchanged.
 */
using UnityEngine;

public class SpawnLocation : MonoBehaviour
{
    public GameObject spawn1;
    public GameObject spawn2;
    public GameObject player;

    void Start()
    {
        if(PlayerInfo.Instance.exit == 1)
        {
            player.transform.position = spawn1.transform.position;
        }
        if(PlayerInfo.Instance.exit == 2)
        {
            player.transform.position = spawn2.transform.position;
        }
    }
}
