// Stand-in of the Unity engine's cameras, box colliders and ray casts, renderers, materials,
// textures (real pixel storage), audio sources and particle emitters. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f;
		public bool orthographic;

		public static Camera main
		{
			get
			{
				// The camera's enabled flag is not checked and only the first active object tagged
				// MainCamera is looked at; Unity returns the first enabled camera with that tag.
				GameObject go = Engine.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		// The point at that screen position and that distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			float x = 2 * position.x / Screen.width - 1, y = 2 * position.y / Screen.height - 1;
			float half = orthographic ? orthographicSize : MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * position.z;
			return transform.position + transform.rotation * new Vector3(x * half * aspect, y * half, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.rotation * Vector3.forward : origin - transform.position);
		}
	}

	// A box collider: its size times the transform's scale, around the transform's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.scene)
			{
				Collider box = go.GetComponent<Collider>();
				if (box == null || !go.activeInHierarchy)
					continue;
				Vector3 half = Vector3.Scale(box.size, go.transform.lossyScale) * 0.5f, center = go.transform.position;
				// near starts at 0, so a ray starting inside a box hits it at distance 0, while
				// Unity does not report colliders that contain the ray's origin; box rotation is
				// ignored.
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { center.x - half.x, center.y - half.y, center.z - half.z }, hi = { center.x + half.x, center.y + half.y, center.z + half.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = box, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];
		readonly List<Material> copies = new List<Material>();

		// Reading gives the renderer its own copy of the material the first time.
		public Material material
		{
			get { Own(0); return slots[0]; }
			set { slots[0] = value; }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < slots.Length; i++)
					Own(i);
				return slots;
			}
			set { slots = (Material[])value.Clone(); }
		}

		public Material[] sharedMaterials { get { return slots; } }

		void Own(int i)
		{
			if (slots[i] != null && !copies.Contains(slots[i]))
			{
				slots[i] = new Material(slots[i]);
				copies.Add(slots[i]);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Color color = Color.white;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader ? shader.name : "";
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}
	}

	public class Texture : Object
	{
	}

	// Pixels are stored row by row from the bottom, as in Unity.
	public class Texture2D : Texture
	{
		Color[] pixels;
		public readonly int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		/// <summary>
		/// Empty here, since pixels are read straight from the array; in Unity Apply uploads the
		/// changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		int Index(int x, int y)
		{
			return Math.Clamp(x, 0, width - 1) + Math.Clamp(y, 0, height - 1) * width;
		}
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public bool isPlaying;

		public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }

		/// <summary>
		/// isPlaying stays true once set, while in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize;
	}
}
