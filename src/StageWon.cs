using UnityEngine;

/// <summary>
/// Restarteable that sets the animator's "won" flag from the progress of stage stageIndex and
/// rechecks it every timeToRestart seconds.
/// </summary>
public class StageWon : Restarteable 
{
    public int stageIndex;
    public float timeToRestart;

    protected override void init()
    {
    }

    protected override void doRestart()
    {
        GetComponent<Animator>().SetBool("won", LevelManager.instance.worldSelected.getCurrentLevel().getProgressStage(stageIndex).isWon());
    }

    protected override float getTimeToRestart()
    {
        return timeToRestart;
    }

    public void setStageIndex(int index)
    {
        // Applies the new index at once instead of waiting for the next cycle.
        init();
        stageIndex = index;
        doRestart();
    }
}
