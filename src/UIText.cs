/*
 * On Awake, puts this object's mesh on the UI sorting layer at the order set in the inspector.
 */
using UnityEngine;

public class UIText : MonoBehaviour
{
    public int sortingOrder;
    private void Awake()
    {
        MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "UI";
        meshRenderer.sortingOrder = sortingOrder;
    }
}
