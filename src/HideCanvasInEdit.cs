/*
 * Keeps an object out of the way while editing and restores it in play mode, either by moving it
 * to z=1000 or by deactivating it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HideCanvasInEdit : MonoBehaviour {
	
	public bool OnlyMove = false;
	
	void OnEnable () {
		if (OnlyMove)
        {
            // OnEnable also runs in the editor because of ExecuteInEditMode.
            if (Application.isEditor && !Application.isPlaying)
            {
                transform.position = new Vector3(0, 0, 1000);
            }
            else
            {
                transform.position = new Vector3(0, 0, 0);
            }
        }else {
            if(Application.isEditor && !Application.isPlaying)
            {
                gameObject.SetActive(false);
            }else {
                gameObject.SetActive(true);
            }
        }
	}
}
