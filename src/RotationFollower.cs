using UnityEngine;

public class RotationFollower : MonoBehaviour
{
	public Transform Follower;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Aims at the Follower transform and uses its forward as the up hint.
		transform.LookAt(Follower, Follower.forward);
	}
}
