using UnityEngine;

/// <summary>
/// Each frame, holds the object at road height plus a rolled fraction of screen height, and reset
/// rolls a new fraction. HittableFall disables it so the object can fall.
/// </summary>
public class UpdaterRoadY : MonoBehaviour, Reseteable 
{
    [Header("Y (0, 1)")]
    public MinMax y;

    void Update ()
    {
        transform.position += Vector3.up * (y.value * LevelManager.instance.screenHeight + LevelManager.instance.road.getHeightFx(transform.position.x) - transform.position.y);
    }

    public void reset()
    {
        y.reset();
    }
}
