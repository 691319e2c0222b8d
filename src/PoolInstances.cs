using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Prefab-keyed pool. instances holds the parked copies of each prefab, and keys maps every copy
/// the pool created back to its prefab. get reuses a parked copy and restarts it, or creates a new
/// one, so pooled prefabs need a Restarteable component.
/// </summary>
public class PoolInstances : MonoBehaviour 
{
    private Dictionary<GameObject, Stack<GameObject>> instances;
    private Dictionary<GameObject, GameObject> keys;

    void Awake()
    {
        instances = new Dictionary<GameObject, Stack<GameObject>>();
        keys = new Dictionary<GameObject, GameObject>();
    }

    public bool isCreatorOf(GameObject instance)
    {
        return keys.ContainsKey(instance);
    }

    public void setAsInactive(GameObject instance)
    {
        // Only records the instance as reusable. It neither moves nor disables it.
        instances[keys[instance]].Push(instance);
    }

    public GameObject get(GameObject key, Transform parent)
    {
        if (!instances.ContainsKey(key))
        {
            instances.Add(key, new Stack<GameObject>());
        }
        Stack<GameObject> instancesKey = instances[key];
        GameObject instance = null;
        // parent is applied only when a copy is created, so reused copies keep their existing
        // parent.
        if (instancesKey.Count > 0)
        {
            instance = instancesKey.Pop();
            instance.GetComponent<Restarteable>().restart();
        }
        else
        {
            instance = Instantiate(key, parent);
            keys.Add(instance, key);
        }
        return instance;
    }
}
