/*
 * Picks a random palette index different from the current target. With one color the loop is
 * skipped and the same index repeats.
 */
using UnityEngine;

public class ColorTimingRandom : ColorTiming 
{
    protected override int getNextColor()
    {
        int newValue = next;
        while (newValue == next && colors.Length > 1)
        {
            newValue = Random.Range(0, colors.Length);
        }
        return newValue;
    }
}
