/*
 * Serializable range whose reset rolls value uniformly between min and max. value keeps that roll
 * until the next reset.
 */
using UnityEngine;

[System.Serializable]
public class MinMax 
{
    public float min;
    public float max;
    [HideInInspector]
    public float value;

    public void reset()
    {
        value = Random.Range(min, max);
    }
}
