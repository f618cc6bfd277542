/*
 * Each delay seconds, tries a random world shift.
 */
using UnityEngine;

public class RandomShift : MonoBehaviour
{
    public float delay = 1;
    public int chanceToShift = 10;

    float lastShift = 0;

    void Update()
    {
        if(lastShift + delay <= Time.time)
        {
            // Integer Range excludes its max, so values run 0..chanceToShift; the default of 10
            // gives a 1-in-11 chance.
            if (Random.Range(0, chanceToShift + 1) == chanceToShift)
            {
                ShiftHandler.Instance.Shift();
            }
            lastShift = Time.time;
        }
    }
}
