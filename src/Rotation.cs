using UnityEngine;

/// <summary>
/// Spins the object about its local z axis at a rolled rate in degrees per second, rerolled on
/// reset.
/// </summary>
public class Rotation : MonoBehaviour, Reseteable 
{
    public MinMax speed;

    void Start()
    {
        reset();
    }

    void Update ()
    {
        transform.Rotate(0, 0, speed.value * Time.deltaTime, Space.Self);
    }

    public void reset()
    {
        speed.reset();
    }
}
