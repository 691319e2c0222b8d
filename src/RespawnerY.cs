using UnityEngine;

/// <summary>
/// On reset, moves local y to a rolled fraction of screen height, keeping x and z. A roll of 0.25
/// with height 8 gives y 2.
/// </summary>
public class RespawnerY : MonoBehaviour, Reseteable 
{
    [Header("(-0.5, 0.5)")]
    public MinMax screenY;

    public void reset()
    {
        screenY.reset();
        transform.localPosition += Vector3.up * (screenY.value * LevelManager.instance.screenHeight - transform.localPosition.y);
    }
}
