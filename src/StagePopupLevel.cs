/*
 * Level-selection popup: on Awake it passes its level index to the title and marks each stage
 * animator won from the stored results.
 */
using UnityEngine;
using UnityEngine.UI;

public class StagePopupLevel : StagePopup
{
    public LevelTitle levelTitle;
    public Animator[] stages;
    public int levelIndex;

    private void Awake()
    {
        levelTitle.levelIndex = levelIndex;
        for(int i=0;i<stages.Length;i++)
        {
            // i counts only non-transition stages, so animator i matches getProgressStage(i).
            stages[i].SetBool("won", LevelManager.instance.worldSelected.levels[levelIndex].getProgressStage(i).isWon());
        }
    }

    public void selectLevel()
    {
        selectLevel(levelIndex);
        startGame();
    }
}
