/*
 * Pins an object to a screen edge, corner or centre by projecting the camera's viewport corners to
 * world space at the object's depth. In play mode it positions once at Start unless
 * UpdateEachFrame is set; in edit mode Update keeps repositioning it.
 */
using UnityEngine;


namespace fenladex.util
{
	[ExecuteInEditMode]
	public class SimpleAnchor : MonoBehaviour
	{
		public enum Align { Min, Center, Max }

		public Align Horizontal;
		public Align Vertical;
		public Vector3 Offset;

		[Header("Optional")]
		public Camera CameraOverride;
		public bool UpdateEachFrame = false;


		void Start ()
		{
			UpdatePos();
			if (!UpdateEachFrame && Application.isPlaying)
			{
				this.enabled = false;
			}
		}

		private void UpdatePos()
		{
			// The object's own world z, less Offset.z, is the depth at which it is aligned; the
			// viewport depth is measured from the camera, which looks down +z.
			float zDist = transform.position.z - Offset.z;

            // CameraOverride takes precedence; with no camera at all, the position is left
            // unchanged.
            Camera cam = Camera.main;
			if (CameraOverride != null)
			{
				cam = CameraOverride;
			}
			if (cam == null)
			{
				return;				
			}

			Vector3 min = cam.ViewportToWorldPoint(new Vector3(0, 0, zDist - cam.transform.position.z));
			Vector3 max = cam.ViewportToWorldPoint(new Vector3(1, 1, zDist - cam.transform.position.z));

			Vector3 newPos = transform.position;
			// Setting z to zDist and then adding Offset leaves z unchanged: z 10 with Offset.z 2
			// gives 8, then 10.
			newPos.z = zDist;
			if (Horizontal == Align.Min)
			{
				newPos.x = min.x;
			} else if (Horizontal == Align.Center) {
                newPos.x = (min.x + max.x) / 2;
			} else {
				newPos.x = max.x;
			}

			if (Vertical == Align.Min)
			{
				newPos.y = min.y;
			}
			else if (Vertical == Align.Center)
            {
                newPos.y = (min.y + max.y) / 2;
            }else {
				newPos.y = max.y;
			}

			transform.position = newPos + Offset;
		}

		void Update ()
		{
			UpdatePos();
		}
	}
}
