/*
 * Scene coordinator reached through the static instance. It initializes the character manager and
 * road, advances stages, picks the active stage UI and feeds stage colors and road curves to the
 * scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelManager : MonoBehaviour 
{
    public static LevelManager instance;
    private int currentUIStage;
    public WorldData worldSelected;

    [Header("Screen")]
    public float screenWidth;
    public float screenHeight;

    [Header("Scene")]
    public Road road;
    public ColorTiming colorTiming;
    public StageProgress[] stages;
    public StageTransition stagePopup;
    public CharacterManager characterManager;
    public PoolInstances poolInstances;

    void Awake()
    {
        // Must be set before the init calls, because character and road initialization read
        // LevelManager.instance.
        instance = this;
        characterManager.init();
        road.init();
        resetLevel();
        switchStage();
    }

    void resetLevel()
    {
        // -1 makes the next UI-stage step land on index 0.
        currentUIStage = -1;
        worldSelected.getCurrentLevel().reset();
        foreach (StageProgress stage in stages)
        {
            stage.reset();
        }
    }

    public Stage getCurrentStage()
    {
        if(stagePopup.gameObject.activeInHierarchy)
        {
            return stagePopup;
        }
        return stages[currentUIStage];
    }

    public GameObject instantiatePrefab(GameObject prefab)
    {
        return poolInstances.get(prefab, road.transform);
    }

    public void switchStage()
    {
        LevelData level = worldSelected.getCurrentLevel();
        level.goToNextStage();

        StageData newData = level.getCurrentStage();
        // No stage left means the level is finished, so progress resets and play restarts from the
        // first stage.
        if(newData == null)
        {
            resetLevel();
            level.goToNextStage();
            newData = level.getCurrentStage();
        }

        // Transition sequences use the popup instead of advancing through the UI stages.
        stagePopup.gameObject.SetActive(newData.isATransitionSequence());
        if (!stagePopup.gameObject.activeInHierarchy)
        {
            // Cycles the UI stage objects: with 3 stages the index goes -1, 0, 1, 2, 0.
            currentUIStage = (currentUIStage + 1) % stages.Length;
        }
        getCurrentStage().init();
        colorTiming.colors = newData.roadColors;
        // Colors and the road curve follow the stage that has just been initialized.
        road.updateFx(getCurrentStage().getFx());
    }

    public void startGame()
    {
        SceneManager.LoadScene(worldSelected.worldName);
    }

    public void goToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void goToNextLevel()
    {
        worldSelected.goToNextLevel();
        resetLevel();
    }

    public void switchFullScreen()
    {
        PlatformFactory.getInstance().switchFullscreen();
    }
}
