using UnityEngine;

public class PositionFollower : MonoBehaviour
{
	public Transform target;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs in Update, so a target moved later in the same frame is one frame behind.
		transform.position = target.position;
	}
}
