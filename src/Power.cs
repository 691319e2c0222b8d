using UnityEngine;

/// <summary>
/// Pickup base. A power fires once when a character touches it, then hides, and reset re-arms it
/// and runs the subclass hook. It does nothing until reset has been called at least once.
/// </summary>
abstract public class Power : MonoBehaviour, Reseteable 
{
    private bool isActive;
    public Animator animator;

    void OnTriggerEnter2D(Collider2D other)
    {
        Character character = other.gameObject.GetComponent<Character>();
        if(character != null && isActive)
        {
            isActive = false;
            animator.Play("Hide");
            doAction(character);
        }
    }

    public void reset()
    {
        isActive = true;
        animator.Play("Idle");
        resetPower();
    }

    abstract protected void doAction(Character character);
    abstract protected void resetPower();
}
