/*
 * Destroys its own game object once the accumulated frame time exceeds Delay seconds.
 */
using UnityEngine;

public class DelayedDestroy : MonoBehaviour {
	
	public float Delay = 1f;
	
	private float time = 0f;
	
	void Start () {
		time = 0;
	}	
	
	void Update () {
		time += Time.deltaTime;
		if (time > Delay) {
			Destroy(gameObject);
		}
	}
}
