/*
 * Treats this object's children, in child order, as the corners of a closed polygon. UpdateArea
 * runs at start and every frame, also in the editor: it re-reads world positions, draws the
 * outline, stores the 3D points and their XZ projection, and marks the bounds stale. The 3D list
 * drives perimeter length and positions along the border; the 2D list drives bounds, segment
 * crossing and point-in-polygon tests. In play mode the children are deactivated after the first
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace fenladex.math
{
	[ExecuteInEditMode]
	public class Area: MonoBehaviour
	{
		public int GroupId = -1;
		public Color LineColor = Color.white;
		private List<Vector2> verts = new List<Vector2>();
		private List<Vector3> verts3D = new List<Vector3>();
		
		Rect boundsCache;
		private bool boundsDirty = true;

		// Use this for initialization
		void Start ()
		{
			UpdateArea();
			if(Application.isPlaying){
				for(int i=0;i<transform.childCount;i++){
					transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		
		// Update is called once per frame
		void Update ()
		{
			UpdateArea();
		}

		void UpdateArea(){
			verts.Clear();
			verts3D.Clear();
			int childCount = transform.childCount;
			for(int i=0;i<childCount ;i++){
				Vector3 v1 = transform.GetChild(i).position;
				// The modulo closes the loop: with 3 children, i = 2 pairs child 2 with child 0.
				Vector3 v2 = transform.GetChild((i+1)%childCount).position;
				Debug.DrawLine(v1, v2, LineColor);
				verts.Add(new Vector2(v1.x, v1.z));
				verts3D.Add(v1);
			}
			boundsDirty = true;
		}

		public float GetBorderLength3D(){
			int vertCount = verts3D.Count;
			float dist = 0;
			for(int i=0;i<vertCount;i++){
				Vector3 p1 = verts3D[i];
				Vector3 p2 = verts3D[(i+1)%vertCount];
				dist+=Vector3.Distance(p1, p2);
			}
			return dist;
		}

		public Vector3 GetBorderPos3D(float wayPosition){
			int vertCount = verts3D.Count;
			float dist = 0;
			for(int i=0;i<vertCount;i++){
				Vector3 p1 = verts3D[i];
				Vector3 p2 = verts3D[(i+1)%vertCount];
				float distPieace = Vector3.Distance(p1, p2);
				// Example: for a 4 by 4 square and wayPosition 6, the first edge is passed (0 + 4
				// < 6), and the second edge is chosen with t = (6 - 4) / 4 = 0.5.
				if(dist + distPieace >= wayPosition){
					float wayPositionPiece = (wayPosition-dist)/distPieace;
					return Vector3.Lerp(p1,p2,wayPositionPiece);
				}
				dist+=Vector3.Distance(p1, p2);
			}
			Debug.LogError("wayPosition > than border distance");
			return Vector3.zero;
		}

		public Rect GetBounds(){
			if(!boundsDirty){
				return boundsCache;
			}
			// Needs at least one corner, since verts[0] is read. The rect lies in the XZ plane,
			// with world z as the Rect's y.
			float minX = verts[0].x;
			float maxX = verts[0].x;
			float minY = verts[0].y;
			float maxY = verts[0].y;
			for(int i=1;i<verts.Count;i++){
				Vector2 v = verts[i];
				minX = Mathf.Min(v.x,minX);
				maxX = Mathf.Max(v.x,maxX);
				minY = Mathf.Min(v.y,minY);
				maxY = Mathf.Max(v.y,maxY);
			}
			boundsDirty = false;
			boundsCache = new Rect(minX, minY, maxX-minX, maxY-minY);
			return boundsCache;
		}

		// uv - Vector2(x2 - x1, y2 - y1) 	g
		// vw - Vector2(x3 - x4, y3 - y4)  	n       	
		// wh - Vector2(x1 - x3, y1 - y3)  	h  	 		
		public int LineVsBorder(Vector2 p1, Vector2 p2){
			Vector2 uv = p2 - p1;

			for(int i=0;i<verts.Count;i++){
				Vector2 p3 = verts[i];
				Vector2 p4 = verts[(i+1)%verts.Count];

				Vector2 vw = p3 - p4;
				Vector2 wh = p1 - p3;

				// Line Vs. Line collisions
				float n = vw.y * wh.x - vw.x * wh.y; 
				float g = uv.y * vw.x - uv.x * vw.y; 
				float p = uv.x * wh.y - uv.y * wh.x;
				float h = g;

				bool crossed = true;
				//if g == 0 means lines are parallel
		    	if (g == 0 || h == 0){
		    		crossed = false;
		    	}else{
					// check intersection for p1, p2
					if(g > 0){
						// Each fraction is compared against 0 and g without dividing, so the sign
						// of g decides which way each bound faces; touching endpoints count as a
						// crossing.
						if (n < 0 || n > g){
							crossed = false;
						}
					}else{
						if (n > 0 || n < g){
							crossed = false;
						}
					}

					if(crossed && h > 0){
						if (p < 0 || p > h){
							crossed = false;
						}
					}else{
						if (p > 0 || p < h){
							crossed = false;
						}
					}
				}
				// The first crossed edge in corner order is returned, not the one nearest p1.
				if(crossed){
					return i;
				}
			}
			return -1;
		}

		public bool IsPointInArea(Vector2 p){
			Rect bb = GetBounds();
			if(p.x < bb.xMin || p.x > bb.xMax || p.y < bb.yMin || p.y > bb.yMax){
				return false;
			}
			
			bool isInPolygon = false;
			// Even-odd ray test: each edge that straddles p.y and crosses to the right of p
			// toggles the result. The straddle check also keeps the division away from horizontal
			// edges.
			for (int i = 0, j = verts.Count - 1; i < verts.Count; j = i++){
				if(((verts[i].y > p.y) != (verts[j].y > p.y)) && (p.x < (verts[j].x - verts[i].x) * (p.y - verts[i].y) / 
					(verts[j].y-verts[i].y) + verts[i].x)){
		    			isInPolygon = !isInPolygon;
		    	}
			}
			return isInPolygon;
			
		}
		
		public static List<Area> GetAreas(string tag){
			GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);
			List<Area> areaList = new List<Area>();
			foreach(GameObject go in gos){
				// A tagged object without an Area component adds null, since GetComponent returns
				// null.
				areaList.Add(go.GetComponent<Area>());
			}
			if(areaList.Count==0){
				Debug.Log("No area found: " + tag);
			}
			return areaList;
		}

		public List<Vector2> Verts {
			get {
				return this.verts;
			}
		}
	}
}
