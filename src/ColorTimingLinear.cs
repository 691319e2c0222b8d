/*
 * Steps through the palette in order, wrapping from the last color back to index 0.
 */
using UnityEngine;

public class ColorTimingLinear : ColorTiming 
{
    protected override int getNextColor()
    {
        return (next + 1) % colors.Length;
    }
}
