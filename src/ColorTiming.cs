using UnityEngine;

/// <summary>
/// Fades between palette colors. Every updateTiming seconds the target becomes the current color
/// and the subclass picks a new target, and getColor blends between the two by elapsed time.
/// </summary>
abstract public class ColorTiming : MonoBehaviour 
{
    public float updateTiming;

    [HideInInspector]
    public Color[] colors;

    protected int current;
    protected int next;
    /// <summary>
    /// Starting at infinity makes the first Update choose a target at once.
    /// </summary>
    float currentTime = float.PositiveInfinity;

    void Update()
    {
        // Example: with updateTiming 2, a currentTime of 1 makes getColor return the halfway
        // blend.
        if (currentTime > updateTiming)
        {
            currentTime = 0f;
            current = next;
            next = getNextColor();
        }
        else
        {
            currentTime += Time.deltaTime;
        }
    }

    public Color getColor()
    {
        // Before the first Update currentTime is still infinite; the blend stays within one step.
        return colors[current] + (colors[next] - colors[current]) * Mathf.Min(currentTime, updateTiming) / updateTiming;
    }

    abstract protected int getNextColor();
}
