using UnityEngine;

/// <summary>
/// Pickup that adds progress to the current stage. A negative amount also hurts the character for
/// that many seconds, so -3 gives 3 seconds of Hurted.
/// </summary>
public class PowerProgress : Power
{
    public float progress;

    protected override void doAction(Character character)
    {
        LevelManager.instance.getCurrentStage().addProgress(progress);
        if(progress < 0)
        {
            character.StartCoroutine(character.setStateTemporal(new CharacterStateHurted(), -progress));
        }
    }

    protected override void resetPower()
    {
    }
}
