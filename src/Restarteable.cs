using UnityEngine;
using System.Collections;

/// <summary>
/// Base for objects on a timed cycle. Start runs init and restart, and each restart calls
/// doRestart, waits getTimeToRestart, then either parks a pooled instance or restarts the object
/// again.
/// </summary>
abstract public class Restarteable : MonoBehaviour
{
    void Start()
    {
        init();
        restart ();
    }

    IEnumerator resetOnFinal()
    {
        // Read after doRestart, so the wait can depend on the newly rolled state.
        yield return new WaitForSeconds(getTimeToRestart());
        PoolInstances pool = LevelManager.instance.poolInstances;
        if (pool.isCreatorOf(gameObject))
        {
            // A parked instance resumes only when PoolInstances.get restarts it.
            pool.setAsInactive(gameObject);
        }
        else
        {
            restart();
        }
    }

    public void restart()
    {
        doRestart();
        StartCoroutine(resetOnFinal());
    }

    abstract protected void init();
    abstract protected void doRestart();
    abstract protected float getTimeToRestart();
}
