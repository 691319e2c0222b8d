/*
 * Keeps an object frozen in place until it is hit. A hit releases its constraints, pushes it down
 * with a randomized force and stops any road-following updater, and reset freezes it again and
 * rolls a new force.
 */
using UnityEngine;

public class HittableFall : MonoBehaviour, Reseteable, Hittable 
{
    public MinMax fallForce;
    private Rigidbody2D body;
    /// <summary>
    /// Typed as MonoBehaviour only to toggle enabled. It stays null when there is no UpdaterRoadY.
    /// </summary>
    private MonoBehaviour updaterY;

    void Awake()
    {
        body = GetComponent<Rigidbody2D>();
        updaterY = GetComponent<UpdaterRoadY>();
    }

    public void onHit(Vector3 direction)
    {
        body.constraints = RigidbodyConstraints2D.None;
        // Uses the value rolled by the last reset.
        body.AddForce(Vector2.down * fallForce.value, ForceMode2D.Force);
        if(updaterY != null)
        {
            updaterY.enabled = false;
        }
    }

    public void reset()
    {
        fallForce.reset();
        // Combining the flags freezes position and rotation together.
        body.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePosition;
        if (updaterY != null)
        {
            updaterY.enabled = true;
        }
    }
}
