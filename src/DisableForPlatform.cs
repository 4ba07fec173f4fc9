/*
 * At Start, deactivates the game object when running on Platform, or, with IfNot set, when running
 * on any other platform.
 */
using UnityEngine;

public class DisableForPlatform : MonoBehaviour {

	public RuntimePlatform Platform;
	public bool IfNot = false;

	void Start () {
	    if (IfNot)
	    {
            if (Application.platform != Platform)
            {
                gameObject.SetActive(false);
            }
        }else {
            if (Application.platform == Platform)
            {
                gameObject.SetActive(false);
            }
        }
	}
}
