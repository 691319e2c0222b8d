/*
 * Button handlers that forward to the LevelManager singleton. switchPopup passes its offset as
 * progress to the current stage, so a transition stage steps through its popups.
 */
using UnityEngine;

public class StagePopup : MonoBehaviour
{
    public void switchPopup(int offset)
    {
        LevelManager.instance.getCurrentStage().addProgress(offset);
    }
    public void goToMainMenu()
    {
        LevelManager.instance.goToMainMenu();
    }
    public void goToNextLevel()
    {
        LevelManager.instance.goToNextLevel();
    }
    public void selectLevel(int levelIndex)
    {
        LevelManager.instance.worldSelected.setCurrentLevel(levelIndex);
    }
    public void startGame()
    {
        LevelManager.instance.startGame();

    }

	
}
