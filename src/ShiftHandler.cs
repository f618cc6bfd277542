/*
 * Toggles between the normal and alternate world objects, swaps the player's animator controller
 * to match and plays the attached sound on each shift. Shift is ignored while that sound is still
 * playing, which limits how often both Tab and random shifts can fire. The static Instance is set
 * in Start and overwritten by each newer handler.
 */
using UnityEngine;

public class ShiftHandler : MonoBehaviour
{
    public GameObject normalWorld, altWorld;
    public static ShiftHandler Instance { get; private set; }
    private bool altActive = false;
    public RuntimeAnimatorController normal;
    public RuntimeAnimatorController ghost;

    void Start()
    {
        Instance = this;
    }

    public void Shift()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
            if (altActive)
            {
                normalWorld.SetActive(true);
                altWorld.SetActive(false);
                altActive = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().runtimeAnimatorController = normal;
            }
            else
            {
                normalWorld.SetActive(false);
                altWorld.SetActive(true);
                altActive = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().runtimeAnimatorController = ghost;
            }
        }
    }
}
