/*
 * Road-shaped curve y = a·sin(bx) + c·cos(dx) + e·x + f. getAngle gives the slope angle in
 * degrees, as the arctangent of the derivative.
 */
using UnityEngine;

public class Fx 
{
    float a, b, c, d, e, f;

    public Fx(float a, float b, float c, float d, float e)
    {
        init(a, b, c, d, e, 0);
    }

    public Fx(Fx fx)
    {
        init(fx.a, fx.b, fx.c, fx.d, fx.e, fx.f);
    }

    void init(float a, float b, float c, float d, float e, float f)
    {
        this.a = a;
        this.b = b;
        this.c = c;
        this.d = d;
        this.e = e;
        this.f = f;
    }

    public void adjustHeight(Fx fx, float currentX)
    {
        // Shifts this curve so it meets the other one at currentX. On a fresh curve where f is 0,
        // with the other at 3 and this at 1, f becomes 2 and both read 3 there.
        f = fx.getY(currentX) - getY(currentX);
    }

    public float getY(float x)
    {
        return a*Mathf.Sin(b*x) + c*Mathf.Cos(d*x) + e*x + f;
    }

    public float getAngle(float x)
    {
        return Mathf.Atan(a*b*Mathf.Cos(b*x)-c*d*Mathf.Sin(d*x)+e)*Mathf.Rad2Deg;
    }
}
