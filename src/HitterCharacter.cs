using UnityEngine;

/// <summary>
/// Hitter that only affects objects carrying a Character component.
/// </summary>
public class HitterCharacter : Hitter
{
    protected override bool isTarget(GameObject go)
    {
        return go.GetComponent<Character>() != null;
    }
}
