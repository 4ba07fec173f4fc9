using UnityEngine;

[ExecuteInEditMode]
public class LookAndUp : MonoBehaviour
{
	public Transform LookAt;
	public Transform Up;
	private Transform trans;
	// Use this for initialization
	void Start ()
	{
		trans = transform;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// The up hint points toward the Up object. trans is assigned in Start, and both LookAt and
		// Up must be set.
		trans.LookAt(LookAt.position, Up.position - trans.position);
		Vector3 pos = trans.position;
		Debug.DrawLine(pos, LookAt.position, Color.yellow);
		Debug.DrawLine(pos, Up.position, Color.green);
	}
}
