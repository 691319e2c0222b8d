using UnityEngine;

/// <summary>
/// Registers an objective with the current stage on each reset and credits it when picked up. The
/// stage stays cached, so the credit goes to the stage from the reset.
/// </summary>
public class PowerLevel : Power 
{
    private Stage stage;

    protected override void doAction(Character character)
    {
        stage.addObjetiveWon();
    }

    protected override void resetPower()
    {
        stage = LevelManager.instance.getCurrentStage();
        stage.addObjetive();
    }
}
