/*
 * Wipes the saved progress of each listed world when the object starts. cleanProgress is public,
 * so other code can call it directly.
 */
using UnityEngine;

public class CleanGameProgress : MonoBehaviour 
{
    public WorldData[] worlds;

    void Start()
    {
        cleanProgress();
    }

    public void cleanProgress()
    {
        foreach(WorldData world in worlds)
        {
            world.cleanProgress();
        }
        Debug.Log("Game progress cleaned");
    }
}
