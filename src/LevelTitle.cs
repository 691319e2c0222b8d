/*
 * At start, writes a level's name into this object's UI Text, taken from the selected world.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitle : MonoBehaviour
{
    /// <summary>
    /// Any value above -1 replaces the world's current level with that entry in its levels list.
    /// </summary>
    public int levelIndex = -1;

    // Start is called before the first frame update
    void Start()
    {
        LevelData levelData = LevelManager.instance.worldSelected.getCurrentLevel();
        if (levelIndex > -1)
            levelData = LevelManager.instance.worldSelected.levels[levelIndex];

        GetComponent<Text>().text = levelData.levelName;
    }
}
