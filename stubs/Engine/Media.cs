// Stand-in for the game engine's sound, picture and plug-in types (namespace UnityEngine). Nothing is
// heard or drawn: each keeps the state the game's scripts set and read (a source is playing until
// stopped or its clip's length has passed, a material keeps its colours and textures), and
// AndroidJavaObject records the calls made to the Java plug-ins it stands for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public float panLevel = 1;
		public float maxDistance = 500;
		float startedAt = -1;
		float playDelay;
		public readonly List<string> Played = new List<string>();

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0) return false;
				if (!loop && clip != null && Time.time - startedAt - playDelay > clip.length) startedAt = -1;
				return startedAt >= 0;
			}
		}
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { startedAt = Time.time; playDelay = delay; Played.Add(clip == null ? "" : clip.name); }
		public void Pause() { startedAt = -1; }
		public void Stop() { startedAt = -1; }
		public void PlayOneShot(AudioClip one) { Played.Add(one == null ? "" : one.name); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; colors["_Color"] = Color.white; }
		public Material(Material source) : this(source.shader)
		{
			foreach (KeyValuePair<string, Color> c in source.colors) colors[c.Key] = c.Value;
			foreach (KeyValuePair<string, float> f in source.floats) floats[f.Key] = f.Value;
			foreach (KeyValuePair<string, Texture> t in source.textures) textures[t.Key] = t.Value;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
		public void SetColor(string n, Color c) { colors[n] = c; }
		public void SetFloat(string n, float f) { floats[n] = f; }
		public Texture GetTexture(string n) { Texture t; return textures.TryGetValue(n, out t) ? t : null; }
		public void SetTexture(string n, Texture t) { textures[n] = t; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialField;
		public Material material
		{
			get { if (materialField == null) materialField = new Material(Shader.Find("Diffuse")); return materialField; }
			set { materialField = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount { get { return vertices.Length; } }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public static class Graphics
	{
		public static int BlitCount;
		public static Material LastBlitMaterial;
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { BlitCount++; LastBlitMaterial = mat; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The enabled camera of the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 50, maxEmission = 50;
		public float minEnergy = 3, maxEnergy = 3;
	}

	public enum WrapMode { Once, Loop }

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public string playing = string.Empty;
		public void CrossFade(string clip) { playing = clip; }
	}

	/// <summary>A picture on the screen: pixelInset in pixels from the bottom left, moved by the
	/// object's position as a fraction of the screen.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect ScreenRect()
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r;
		}
	}

	/// <summary>A text on the screen, centred on the object's position as a fraction of the screen.</summary>
	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize = 24;
		public Rect ScreenRect()
		{
			float w = Math.Max(1, text.Length) * fontSize * 0.5f, h = fontSize * 1.2f;
			return new Rect(transform.position.x * Screen.width - w / 2, transform.position.y * Screen.height - h / 2, w, h);
		}
		public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && ScreenRect().Contains(screenPosition); }
	}

	/// <summary>Stands in for the Java plug-ins (ads, share): records each call, answers the
	/// type's default.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Calls.Add(className + ".<init>"); }
		public void Call(string method, params object[] args) { Record(method, args); }
		public T Call<T>(string method, params object[] args) { Record(method, args); return default(T); }
		void Record(string method, object[] args)
		{
			string line = className + "." + method + "(" + string.Join(", ", args) + ")";
			Calls.Add(line);
			Engine.Print("java: " + line);
		}
	}
}
