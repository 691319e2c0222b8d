/*
 * Lets any object react to a hit, given its 3D direction.
 */
using UnityEngine;

public interface Hittable
{
    void onHit(Vector3 direction);
}
