/*
 * Physics-driven player whose current CharacterState decides what input, hits and falls do: onMove
 * and onHit go to the state, which calls back into move, hit or fallDown. init must run first,
 * because it caches the road, body, animator and height that Update reads. Temporary states come
 * from setStateTemporal and fall back to stateDefault.
 */
using UnityEngine;
using System.Collections;

public class Character : MonoBehaviour, Hittable
{
    public float force;
    public float spawningDuration;
    public float fallingDuration;
    public float hittedDuration;
    
    private Animator animator;
    private CharacterState state;
    private CharacterState stateDefault;
    private Road road;

    private Rigidbody2D body;
    private float height;

	private void Update ()
    {
        float roadHeight = road.getHeightFx(transform.position.x);
        // Moves the camera a quarter of the way toward the midpoint of the character and road
        // heights, raised by an eighth of the screen height. For example, y 4, road 0, screen
        // height 8 and camera at 1 move the camera by 0.5 toward 3.
        Camera.main.transform.position += Vector3.up * (transform.position.y + roadHeight + LevelManager.instance.screenHeight / 4 - 2 * Camera.main.transform.position.y) / 8;
        // When the road is more than three sprite heights above the character, the character has
        // dropped below the road.
        if (roadHeight > transform.position.y + 3 * height)
        {
            state.fallDown(this);
        }
        if(body.velocity.y > 0 && transform.position.y - roadHeight + height / 2 > LevelManager.instance.screenHeight)
        {
            // Cancels only the vertical velocity, so the character keeps its horizontal speed but
            // cannot rise past the screen height above the road.
            body.velocity += Vector2.down * body.velocity.y;
        }
    }

    void setState(CharacterState destiny)
    {
        state = destiny;
        animator.Play(state.getAnimationName());
    }

    public void init()
    {
        stateDefault = new CharacterStateIdle();
        road = LevelManager.instance.road;
        animator = GetComponent<Animator>();
        body = GetComponent<Rigidbody2D>();
        height = GetComponent<Renderer>().bounds.size.y;
    }

    public void copyStatus(Character other)
    {
        body.velocity = other.body.velocity;
        transform.position = other.transform.position;
    }

    public IEnumerator fallDown()
    {
        LevelManager.instance.getCurrentStage().addProgress(-5);
        // The Null state ignores fallDown, so Update's per-frame check cannot start another fall
        // while this one runs.
        yield return setStateTemporal(new CharacterStateNull(), fallingDuration);
        body.velocity = Vector2.zero;
        transform.eulerAngles = Vector3.zero;
        transform.position = Vector3.up * (road.getHeightFx(0) + 3 * height);
        yield return setStateTemporal(new CharacterStateSpawning(), spawningDuration);
    }

    public void setStateDefault(CharacterState value)
    {
        stateDefault = value;
        setState(stateDefault);
    }

    public IEnumerator setStateTemporal(CharacterState destiny, float duration)
    {
        setState(destiny);
        yield return new WaitForSeconds(duration);
        // Each caller passes a new state object, so an older timer does not override a temporary
        // state that was set later.
        if(state == destiny)
        {
            setState(stateDefault);
        }
    }

    public void onMove(Vector2 direction)
    {
        state.move(this, direction);
    }

    public void onHit(Vector3 direction)
    {
        state.hit(this, direction);
    }

    public void move(Vector2 direction)
    { 
        body.AddForce(direction * force, ForceMode2D.Impulse);
    }

    public void hit(Vector3 direction)
    {
        body.AddForce((Vector2)direction * 2 * force, ForceMode2D.Impulse);
        StartCoroutine(setStateTemporal(new CharacterStateHitted(), hittedDuration));
    }
}
