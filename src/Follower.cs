/*
 * Each LateUpdate, copies the target's position plus positionOffset and/or its rotation onto this
 * object, as the flags choose; target must be set whenever either flag is on.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{
	public Transform target;
	public bool followPosition = false;
	public bool followRotation = false;
	public bool localRotation = false;
	public Vector3 positionOffset = new Vector3();
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if(followPosition){
			transform.position = target.position + positionOffset;
		}
		if(followRotation){
			if(localRotation){
				transform.localRotation = target.localRotation;
			}else{
				transform.rotation = target.rotation;
			}
		}
	}
}
