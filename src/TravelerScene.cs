using UnityEngine;

/// <summary>
/// Starts on the side it enters from, x screen widths out plus half the sprite. For example, x 0.5,
/// width 10 and sprite 2 give 6, just past the edge at 5.
/// </summary>
public class TravelerScene : Traveler 
{
    [Header("X (0.5, ...)")]
    public MinMax x;

    protected override void resetPositionX()
    {
        x.reset();
        transform.localPosition = (speed.value < 0 ? Vector3.left : Vector3.right) * (x.value * LevelManager.instance.screenWidth + sprite.bounds.size.x / 2);
    }
}
