/*
 * Disables the referenced behaviour at Start, re-enables it after Delay seconds, then removes only
 * this component.
 */
using UnityEngine;

public class DelayedEnable : MonoBehaviour {

	public MonoBehaviour DelayedBehaviour;

	public float Delay = 1f;

	private float time = 0;

	void Start () {
		DelayedBehaviour.enabled = false;
		time = 0;
	}

	void Update () {
		time += Time.deltaTime;
		if (time >= Delay) {
            DelayedBehaviour.enabled = true;
			Destroy(this);
		}
	}
}
