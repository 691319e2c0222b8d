/*
 * Base for objects that hit what they touch, through triggers and through collisions. The
 * direction passed to onHit points from this hitter to the target.
 */
using UnityEngine;

abstract public class Hitter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Hittable hittable = other.gameObject.GetComponent<Hittable>();
        if (hittable != null && isTarget(other.gameObject))
        {
            hittable.onHit(other.transform.position - transform.position);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Collision2D.collider is the other object's collider, so collisions reuse the trigger
        // logic.
        OnTriggerEnter2D(other.collider);
    }

    abstract protected bool isTarget(GameObject go);
}
