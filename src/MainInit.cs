/*
 * On Awake, moves itself to the origin, then destroys itself if more than one object is tagged
 * GlobalGameObject; otherwise it persists across scene loads and parents a new MainSystems
 * instance.
 */
using UnityEngine;

public class MainInit : MonoBehaviour
{
	public GameObject MainSystems;
	GameObject mainSystemsInstance;

	void Awake ()
	{
		transform.position = Vector3.zero;
		GameObject[] globalGameObjects = GameObject.FindGameObjectsWithTag("GlobalGameObject");
		if(globalGameObjects.Length>1){
			Destroy(gameObject);
		}else{
			DontDestroyOnLoad (gameObject);
			Init();
		}
	}
	
	private void Init(){
		mainSystemsInstance = Instantiate(MainSystems);
		mainSystemsInstance.transform.parent = transform;
	}
}
