/*
 * Loads the scene named Scene after waiting LoadDelay seconds, using a coroutine Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {
	
	public string Scene;
	
	public float LoadDelay = .5f;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(LoadDelay);
		
		SceneManager.LoadScene(Scene);
	}
}
