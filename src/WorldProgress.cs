/*
 * Shows a world's completion percent, such as "66 %". reset drops the assigned world so that the
 * selected world is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class WorldProgress : MonoBehaviour
{
    public WorldData worldData;

    private void Start()
    {
        if(worldData==null)
        {
            worldData = LevelManager.instance.worldSelected;
        }
        GetComponent<Text>().text = worldData.getProgress() + " %"; 
    }
    public void reset()
    {
        worldData = null;
        Start();
    }
}
