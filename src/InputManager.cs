/*
 * Every frame, combines the keyboard axis, the jump button and a touch swipe into one move vector
 * for the current character, then lets the platform check its own keys.
 */
using UnityEngine;

public class InputManager : MonoBehaviour 
{
    public float swipeForce;
    private Vector2 touchPosition;

    void Update()
    {
        Vector2 swipe = getSwipe();
        // Scales the swipe by screen size: a 540-pixel swipe on a 1080-pixel screen with
        // swipeForce 2 gives 1.
        float forceVertical = swipe.y * swipeForce / Screen.height;
        if (Input.GetButton("jump"))
        {
            // Adds 1 on every frame the button is held.
            forceVertical += 1;
        }
        LevelManager.instance.characterManager.move(new Vector2(Input.GetAxis("horizontal") + swipe.x * swipeForce / Screen.width, forceVertical));

        PlatformFactory.getInstance().checkInput();
    }

    Vector2 getSwipe()
    {
        Vector2 result = Vector2.zero;
        // Multi-touch is ignored. A swipe counts only on the frame its touch ends, measured from
        // where it began.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    touchPosition = touch.position;
                    break;
                case TouchPhase.Ended:
                    result = touch.position - touchPosition;
                    break;
            }
        }
        return result;
    }
}
