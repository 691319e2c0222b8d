using UnityEngine;

/// <summary>
/// On reset, snaps world y to the road height at the object's x.
/// </summary>
public class SpawnOnRoadY : MonoBehaviour, Reseteable 
{
    public void reset()
    {
        Road road = LevelManager.instance.road;
        transform.position += Vector3.up * (road.getHeightFx(transform.position.x) - transform.position.y);
    }
}
