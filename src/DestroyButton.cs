/*
 * Destroys DestroyTarget when the Button on the same object is clicked; the listener is attached
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof(Button) ) ]
public class DestroyButton : MonoBehaviour {

	public GameObject DestroyTarget;


	void Start () {
	    GetComponent<Button>().onClick.AddListener(OnButton);
	}
	
	private void OnButton()
	{
		Destroy(DestroyTarget);
	}
}
