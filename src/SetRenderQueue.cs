/*
 * Sets the mesh material's render queue at Start to Order plus OrderAdd; Foreground with OrderAdd
 * 5 gives 4005.
 */
using UnityEngine;

[RequireComponent( typeof (MeshRenderer))]
public class SetRenderQueue : MonoBehaviour {
	
	public enum RenderQueue
	{
		Background = 0,
		Middle = 1000,
		Foreground = 4000,
		OnTop = 8000
	}
	
	public int OrderAdd;
	public RenderQueue Order;
	
	
	void Start () {
		GetComponent<MeshRenderer>().material.renderQueue = (int)Order+OrderAdd;
	}
}
