using UnityEngine;

abstract public class ColorTiming : MonoBehaviour 
{
    public float updateTiming;

    [HideInInspector]
    public Color[] colors;

    protected int current;
    protected int next;
    float currentTime = float.PositiveInfinity;

    void Update()
    {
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
        return colors[current] + (colors[next] - colors[current]) * currentTime / updateTiming;
    }

    abstract protected int getNextColor();
}
