using UnityEngine;

/// <summary>
/// On reset, tints the sprite with the road palette's current blended color.
/// </summary>
public class ResetColor : MonoBehaviour, Reseteable 
{
    public void reset()
    {
        GetComponent<SpriteRenderer>().color = LevelManager.instance.colorTiming.getColor();
    }
}
