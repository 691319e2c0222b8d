using UnityEngine;

/// <summary>
/// Places itself distance units to the right of previous, so segments chain one after another.
/// </summary>
public class TravelerRoad : Traveler 
{
    public Transform previous;
    public float distance;

    protected override void resetPositionX()
    {
        transform.position = previous.position + Vector3.right * distance;
    }
}
