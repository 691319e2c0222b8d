using UnityEngine;

/// <summary>
/// Pickup that switches play to a randomly chosen different character. It keeps no state between
/// resets.
/// </summary>
public class PowerChangeCharacter : Power 
{
    protected override void doAction(Character character)
    {
        LevelManager.instance.characterManager.setCurrentCharacterRandom();
    }

    protected override void resetPower()
    {
    }
}
