/*
 * Shows a world's name. An unset world falls back to the selected one, and reset forces that
 * fallback.
 */
using UnityEngine;
using UnityEngine.UI;
public class WorldTitle : MonoBehaviour
{
    public WorldData worldData;

    private void Start()
    {
        if(worldData==null)
        {
            worldData = LevelManager.instance.worldSelected;
        }
        GetComponent<Text>().text = worldData.worldName; 
    }
    public void reset()
    {
        worldData = null;
        Start();
    }
}
