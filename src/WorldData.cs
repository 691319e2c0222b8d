/*
 * World asset holding its levels and a selected-level cursor. getProgress rates won stages against
 * counted stages across all levels, and cleanProgress clears each stage's won flag through its
 * levels.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "RoadTrip/WorldData", order = 0)]
public class WorldData : ScriptableObject
{
    public string worldName;
    public Sprite worldImageTV;
    public LevelData[] levels;
    public GameObject[] characters;
    private int currentLevel; 
    public void setCurrentLevel(int index)
    {
        currentLevel = index;
    }
    public LevelData getCurrentLevel()
    {
        return levels[currentLevel];
    }
    public void goToNextLevel()
    {
        currentLevel++;
    }
    public int getProgress()
    {
        int ok=0, total=0;
        foreach(LevelData level in levels)
        {
            foreach(StageData stage in level.stages)
            {
                // Stages whose maximum time is not above zero are left out of both counts.
                if (stage.hasProgress())
                {
                    total++;
                    if (stage.isWon())
                    {
                        ok++;
                    }
                }
            }
        }
        // Integer percent, rounded down: 2 of 3 gives 66. A world with no stage with progress gives 0.
        return total == 0 ? 0 : 100*ok/total;
    }
    public void cleanProgress()
    {
        foreach(LevelData level in levels)
        {
            level.cleanProgress();
        }
    }
}
