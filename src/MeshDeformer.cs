using UnityEngine;

/// <summary>
/// Has no behaviour, since Start and Update are empty.
/// </summary>
public class MeshDeformer : MonoBehaviour
{
	private void Start ()
	{
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
}
