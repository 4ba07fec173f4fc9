using UnityEngine;
 
public class LookAt : MonoBehaviour
{
	public Transform Target;
	public bool UserMainCamera = false;
	public bool Reverse = false;
	
	// Use this for initialization
	void Start ()
	{
		// Camera.main is read only once, so a later change of main camera is not followed.
		if(UserMainCamera){
			Target = Camera.main.transform;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(Target);
		if(Reverse){
			// Flipping forward turns the object to face away from the target.
			transform.forward = -transform.forward;
		}
	}
}
