/*
 * Waits Delay seconds in a coroutine Start, then destroys ComponentToBeDisabled and disables this
 * behaviour.
 */
using UnityEngine;
using System.Collections;

public class DisableComponent : MonoBehaviour
{
    public Component ComponentToBeDisabled;
    public float Delay = 0.5f;

	// Use this for initialization
	IEnumerator Start ()
    {
	    yield return new WaitForSeconds(Delay);
        Destroy(ComponentToBeDisabled);
        enabled = false;
    }
}
