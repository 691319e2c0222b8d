/*
 * Moves the object along a local sine and cosine path driven by global time. Amplitudes and
 * frequencies are rerolled on Start and on reset, but the phase does not restart.
 */
using UnityEngine;

public class OscilationXY : MonoBehaviour, Reseteable
{
    [Header("(x, y) = (a * sin(b*t), c * cos(d*t))")]
    public MinMax a;
    public MinMax b;
    public MinMax c;
    public MinMax d;

    void Start()
    {
        reset();
    }

    void Update ()
    {
        transform.localPosition = new Vector3(a.value*Mathf.Sin(b.value*Time.time), c.value*Mathf.Cos(d.value*Time.time), 0);
    }

    public void reset()
    {
        a.reset();
        b.reset();
        c.reset();
        d.reset();
    }
}
