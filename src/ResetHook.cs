using UnityEngine;

/// <summary>
/// Forwards a reset to every Reseteable component on the destiny's GameObject, so one object's
/// reset can reset another.
/// </summary>
public class ResetHook : MonoBehaviour, Reseteable 
{
    public MonoBehaviour destiny;

    public void reset()
    {
        Reseteable[] reseteables = destiny.GetComponents<Reseteable>();
        foreach (Reseteable reseteable in reseteables)
        {
            reseteable.reset();
        }
    }
}
