using UnityEngine;

/// <summary>
/// Hitter that accepts any object that has a Hittable component.
/// </summary>
public class HitterAll : Hitter 
{
    protected override bool isTarget(GameObject go)
    {
        return true;
    }
}
