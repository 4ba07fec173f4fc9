/*
 * Sets Triggered once any collider enters this trigger; nothing here resets it.
 */
using UnityEngine;

[RequireComponent( typeof(Collider))]
public class Trigger : MonoBehaviour {

    public bool Triggered = false;

	void OnTriggerEnter (Collider other)
    {
        Triggered = true;
    }
}
