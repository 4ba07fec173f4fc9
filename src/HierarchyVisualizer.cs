/*
 * Each frame, even in edit mode, draws a debug line from every transform to each child,
 * recursively.
 */
using UnityEngine;


[ExecuteInEditMode]
public class HierarchyVisualizer : MonoBehaviour {
	
	public bool EnableDrawing = true;
	
	public Color ColorA = Color.blue;
	public Color ColorB = Color.red;
	
	void Update () {
		if (EnableDrawing) DrawChildren(transform, 0f);
	}
	
	private void DrawChildren(Transform transform, float progress)
	{
		// Each level adds 0.1 along ColorA to ColorB, so depth three is 0.3 of the way; near depth
		// ten it wraps back to ColorA.
		Color progressColor = Color.Lerp(ColorA, ColorB, progress % 1f);
		for (int i = 0; i < transform.childCount; i++)
		{
			Debug.DrawLine(transform.position, transform.GetChild(i).position, progressColor, 0, false);
			DrawChildren(transform.GetChild(i), progress+0.1f);
		}
	}
}
