using System.Collections.Generic;

using UnityEngine;

namespace fenladex
{
	/// <summary>
	/// Collects rects, then builds one mesh of quads in the XY plane at z = 0. Each quad carries
	/// the full 0-1 UV range.
	/// </summary>
	public class MeshBuilder
	{
		public Mesh Mesh {
			get;
			private set;
		}

		private List<Rect> rectQueue;
		public MeshBuilder()
		{
			this.rectQueue = new List<Rect>();
		}

		public void AddQuad(Rect rect)
		{
			this.rectQueue.Add(rect);
		}

		public Mesh BuildMesh()
		{
			// Init
			Mesh = new Mesh();

			// Every call creates a new Mesh and keeps the queue, so building again includes all
			// earlier quads. An empty queue gives a mesh with no vertices.
			int quadsCount = this.rectQueue.Count;
			int vertsCount = quadsCount * 4;
			int indexCount = quadsCount * 6;

			Vector3[] vertices = new Vector3[vertsCount];
			int[] indices = new int[indexCount];
			Vector2[] uvs = new Vector2[vertsCount];

			// Fill
			int vertIndex = 0;
			int indexIndex = 0;
			foreach (Rect rect in this.rectQueue)
			{
				// Vertex order is top-left, top-right, bottom-right, bottom-left, and the UVs
				// follow the same corners so the texture is not flipped.
				vertices[vertIndex] = new Vector3(rect.xMin, rect.yMax, 0);
				vertices[vertIndex + 1] = new Vector3(rect.xMax, rect.yMax, 0);
				vertices[vertIndex + 2] = new Vector3(rect.xMax, rect.yMin, 0);
				vertices[vertIndex + 3] = new Vector3(rect.xMin, rect.yMin, 0);
				uvs[vertIndex] = new Vector2(0f, 1f);
				uvs[vertIndex + 1] = new Vector2(1f, 1f);
				uvs[vertIndex + 2] = new Vector2(1f, 0f);
				uvs[vertIndex + 3] = new Vector2(0f, 0f);
				
				// Each quad is composed of 2 triangles. We construct a triangle from
				// the previously generated vertices using index numbers. First the first
				// 3 indices are added. Consider we calculate these indices clockwise. As
				// we go clockwise the normal's of the mesh face forward towards the camera.
				// The second triangle is constructed using 3 more indices, two of which
				// are shared with the first triangle. So now we have created a triangle from existing vertices with the renderer
				// drawing this triangle face forward towards the camera.
				indices[indexIndex++] = vertIndex;
				indices[indexIndex++] = vertIndex + 1;
				indices[indexIndex++] = vertIndex + 3;
				
				// Both triangles share the diagonal from top-right (1) to bottom-left (3). The
				// second quad uses vertices 4 to 7.
				indices[indexIndex++] = vertIndex + 1;
				indices[indexIndex++] = vertIndex + 2;
				indices[indexIndex++] = vertIndex + 3;
				
				vertIndex += 4;
			}
			
			// Vertices are assigned before triangles because Unity checks triangle indices against
			// the current vertex count.
			Mesh.vertices = vertices;
			Mesh.triangles = indices;
			Mesh.uv = uvs;
			
			// Because the mesh has changed, so we need to recalculate the normals an the Mesh
			// bounds which the renderer needs to draw correctly
			Mesh.RecalculateNormals();
			Mesh.RecalculateBounds();
			
			return Mesh;
		}
	}
}
