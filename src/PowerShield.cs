using UnityEngine;

/// <summary>
/// Pickup that shields the character for duration seconds. The timer coroutine runs on this power
/// object rather than on the character.
/// </summary>
public class PowerShield : Power 
{
    public float duration;

    protected override void doAction(Character character)
    {
        StartCoroutine(character.setStateTemporal(new CharacterStateShield(),duration));
    }

    protected override void resetPower()
    {
    }
}
