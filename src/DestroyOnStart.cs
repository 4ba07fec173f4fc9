/*
 * Destroys its own game object in the first Start call.
 */
using UnityEngine;


public class DestroyOnStart : MonoBehaviour {
	
	
	void Start () {
		Destroy(gameObject);
	}

}
