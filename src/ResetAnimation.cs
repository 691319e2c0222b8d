using UnityEngine;

/// <summary>
/// Replays the named animation on Start and on every reset.
/// </summary>
public class ResetAnimation : MonoBehaviour, Reseteable 
{
    public string animationName;

    void Start()
    {
        reset();
    }

    public void reset()
    {
        GetComponent<Animator>().Play(animationName);
    }
}
