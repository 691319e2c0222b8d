using UnityEngine;

/// <summary>
/// Restarteable mover that travels left at speed.value units per second, or right when the speed is
/// negative. Each restart rolls the speed, mirrors the sprite, places the object through the
/// subclass and resets its other Reseteable components.
/// </summary>
abstract public class Traveler : Restarteable 
{
    public Renderer sprite;
    public MinMax speed;

    void Update ()
    {
        transform.position += Vector3.left * speed.value * Time.deltaTime;
    }

    protected override void init()
    {
    }

    protected override void doRestart()
    {
        speed.reset();
        transform.localScale = new Vector3((speed.value < 0 ? -1 : 1), 1, 1);
        resetPositionX();
        foreach(Reseteable reseteable in GetComponents<Reseteable>())
        {
            reseteable.reset();
        }
    }

    protected override float getTimeToRestart()
    {
        // Time to pass the far screen edge by half the sprite width, taking the screen as centred
        // on x 0. For example, x 5, sprite 2, screen 10 and speed 3 give (5+6)/3, about 3.67
        // seconds.
        return (transform.position.x * (speed.value < 0 ? -1 : 1) + (sprite.bounds.size.x + LevelManager.instance.screenWidth) / 2) / Mathf.Abs(speed.value);
    }

    abstract protected void resetPositionX();
}
