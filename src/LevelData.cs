/*
 * Holds a level's ordered stages and a cursor into them. reset puts the cursor before the first
 * stage, so goToNextStage must run before getCurrentStage reads a stage.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "RoadTrip/LevelData", order = 1)]
public class LevelData : ScriptableObject
{
    public string levelName;
    public StageData[] stages;
    private int currentStage;
    public void reset()
    {
        currentStage = -1;
    }
    /// <summary>
    /// Counts only non-transition stages: with stages [T, P, P], index 1 returns the third entry,
    /// and an index past the last such stage returns null.
    /// </summary>
    public StageData getProgressStage (int index)
    {
        foreach (StageData stage in stages)
        {
            if (!stage.isATransitionSequence())
            {
                if(index == 0)
                {
                    return stage;
                }
                index--;
            }
        }
        return null;
    }
    public void goToNextStage()
    {
        currentStage++;
    }
    public StageData getCurrentStage()
    {
        if(currentStage < stages.Length)
        {
            return stages[currentStage];
        }
        return null;
    }
    public void cleanProgress()
    {
        foreach (StageData stage in stages)
        {
            stage.cleanProgress();
        }
    }
}
