/*
 * Moves, and optionally rotates, this transform toward target in LateUpdate, snapping straight to
 * it when farther away than skipDistance.
 */
using UnityEngine;


public class SimpleFollower : MonoBehaviour
{
	public Transform target;

	public float moveSpeed = 1f;
	public float rotationSpeed = 1f;
        
	public float targetRotationOffset = 0;

	private float _rotationOffset = 0;

	public float skipDistance = 100f;

	public bool FollowRotation = true;

	protected virtual void Start ()
	{
	}

	protected virtual void LateUpdate ()
	{
		if (Vector3.Distance(target.position, transform.position) > skipDistance)
		{
			transform.position = target.position;
		}
		_rotationOffset = targetRotationOffset;

		// Covers moveSpeed*deltaTime of the remaining gap each frame; at moveSpeed 1 and 60 fps
		// that is about 1.7%, so the motion eases in.
		transform.position += (target.position-transform.position) * moveSpeed * Time.deltaTime;
		if (FollowRotation)
		{
			Quaternion rotationQuaternion = target.rotation;
			Vector3 euler = rotationQuaternion.eulerAngles;
			// Offsets are in radians, converted to degrees here and added to the target's yaw.
			euler.y += _rotationOffset * Mathf.Rad2Deg;
			rotationQuaternion = Quaternion.Euler(euler);

			transform.rotation = Quaternion.Lerp(transform.rotation, rotationQuaternion, rotationSpeed * Time.deltaTime);
		}
	}

	public void rotate(float angle)
	{
		targetRotationOffset += angle;
	}
}
