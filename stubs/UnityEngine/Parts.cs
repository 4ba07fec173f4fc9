// Stand-in of the Unity engine: the plain engine parts that the scripts in src/ use. Nothing is
// rendered or sent; Debug.DrawLine's record of the last frame is the stand-in's only screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public struct Line
		{
			public Vector3 start, end;
			public Color color;
		}

		internal static readonly List<Line> lines = new List<Line>();

		/// <summary>The lines drawn in the last frame.</summary>
		public static IList<Line> Lines { get { return lines.AsReadOnly(); } }

		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine(message); }

		public static void DrawLine(Vector3 start, Vector3 end) { DrawLine(start, end, Color.white); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0, bool depthTest = true)
		{
			lines.Add(new Line { start = start, end = end, color = color });
		}
	}

	/// <summary>A perspective camera.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect = 16f / 9f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>x and y from 0 to 1 across the view, z the distance in front of the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * position.z;
			Vector3 local = new Vector3((position.x * 2 - 1) * halfHeight * aspect, (position.y * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Collider : Component { }

	public class Material
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
	}

	public class MeshRenderer : Component
	{
		Material instance;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get { return instance ?? (instance = new Material()); }
			set { instance = value; }
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D : Object
	{
		readonly Color[] pixels;

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>colors holds blockWidth * blockHeight pixels, row by row from (x, y).</summary>
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[i + j * blockWidth]);
			}
		}

		/// <summary>Pixels outside the texture are ignored.</summary>
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height) pixels[x + y * width] = color;
		}

		public Color GetPixel(int x, int y) { return pixels[x + y * width]; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Vector3[] normals = new Vector3[0];

		/// <summary>Each vertex's normal: the sum of its triangles' face normals, normalised.</summary>
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 a = vertices[triangles[i]];
				Vector3 n = Vector3.Cross(vertices[triangles[i + 1]] - a, vertices[triangles[i + 2]] - a);
				for (int k = 0; k < 3; k++) normals[triangles[i + k]] += n;
			}
			for (int i = 0; i < normals.Length; i++) normals[i] = normals[i].normalized;
		}

		/// <summary>Bounds serve a renderer's culling, which the stand-in does not do.</summary>
		public void RecalculateBounds() { }
	}

	/// <summary>Keeps the request; the stand-in sends nothing.</summary>
	public class WWW
	{
		public string url { get; private set; }
		public byte[] postData { get; private set; }

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			this.postData = postData;
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }

		/// <summary>The stand-in has no graphics device.</summary>
		public static int graphicsMemorySize { get { return 0; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public abstract class PropertyAttribute : Attribute { }

	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;
		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
