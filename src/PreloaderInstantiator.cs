/*
 * Instantiates every prefab in Prefabs, keeps the copies alive for one frame, then destroys them
 * all.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PreloaderInstantiator : MonoBehaviour {
    public List<GameObject> Prefabs;

    // Use this for initialization
    IEnumerator Start () {
	    List<GameObject> preloaded = new List<GameObject>(Prefabs.Count);

	    foreach (GameObject prefab in Prefabs)
	    {
	        GameObject preloadedGO = Instantiate(prefab);
	        preloaded.Add(preloadedGO);
	    }

        // Waiting one frame lets the instances initialise and exist for a full frame before
        // removal.
        yield return null;

	    foreach (GameObject go in preloaded)
	    {
	        Destroy(go);
	    }

	    yield return null;
    }
    

}
