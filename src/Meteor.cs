/*
 * Restarteable meteor that flies at a constant velocity. Each restart picks a side, places it one
 * screen height above the camera near the character's wrapped x, and aims its flame along its
 * motion.
 */
using UnityEngine;

public class Meteor : Restarteable 
{
    public Vector2 force;
    public Transform flame;
    private Vector3 speed;

    void Update()
    {
        transform.position += speed * Time.deltaTime;
    }

    protected override void init()
    {}

    protected override void doRestart()
    {
        // Random.Range with ints returns -1 or 0 here, so each direction has an equal chance.
        int direction = Random.Range(-1, 1) < 0 ? 1 : -1;
        speed = new Vector3(direction * force.x, force.y, 0);
        float screenWidth = LevelManager.instance.screenWidth;
        // With width 10 and character x 3, (3+10)%10 - 5 gives -2, before the direction offset is
        // subtracted.
        transform.position = new Vector3((LevelManager.instance.characterManager.getCurrentCharacterPosition().x + screenWidth) % screenWidth - screenWidth / 2 - direction * force.x / screenWidth, Camera.main.transform.position.y + LevelManager.instance.screenHeight, 0);
        float angle = Mathf.Atan(speed.y / speed.x);
        // Atan only covers -90 to 90 degrees, so leftward motion adds half a turn.
        if(speed.x < 0)
        {
            angle += Mathf.PI;
        }
        flame.eulerAngles = Vector3.forward * angle * Mathf.Rad2Deg;
    }

    protected override float getTimeToRestart()
    {
        // Time to cover two screen heights: height 10 and a speed of 5 give 4 seconds.
        return 2 * LevelManager.instance.screenHeight / Mathf.Abs(speed.y);
    }
}
