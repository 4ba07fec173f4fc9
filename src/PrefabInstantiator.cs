using UnityEngine;

/// <summary>
/// This helper script instantiates a given prefab at the given transform at start
/// </summary>
public class PrefabInstantiator : MonoBehaviour
{
    [SerializeField] private GameObject Prefab;

    [SerializeField] private bool CenterObject = true;
    
    // Use this for initialization
    void Awake ()
    {
        // Awake, so the child exists before other scripts' Start.
        GameObject go = Instantiate(Prefab);
        go.transform.SetParent(transform, false);

        if (CenterObject)
            go.transform.localPosition = Vector3.zero;
        
    }
}
