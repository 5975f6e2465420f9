// Stand-in for Unity's sound, camera, rendering, WWW and Social (Game Center) classes: they keep
// what is set on them and play or draw nothing. The camera maps world and screen points with a plain
// perspective (or orthographic) projection; WWW reads local files only; Social records the scores.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float time;
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play()
		{
			isPlaying = clip != null;
			time = 0f;
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0f;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			lastOneShot = oneShot;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			lastOneShot = oneShot;
		}

		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position, float volume)
		{
		}
	}

	public class AudioListener : Behaviour
	{
	}

	// World to screen: a perspective camera maps a point at depth z (along its forward axis) by
	// the focal length (Screen.height / 2) / tan(fieldOfView / 2); an orthographic one by
	// (Screen.height / 2) / orthographicSize. The screen's centre is the camera's axis.
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Active<Camera>())
				{
					if (c.enabled && (c.tag == "MainCamera" || c.name == "Main Camera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		float Scale(float z)
		{
			float half = Screen.height / 2f;
			return orthographic ? half / orthographicSize : half / (Mathf.Abs(z) < 1e-6f ? 1e-6f : z) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = Scale(p.z);
			return new Vector3(Screen.width / 2f + p.x * k, Screen.height / 2f + p.y * k, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float z = position.z;
			float k = orthographic ? Scale(z) : (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float d = orthographic ? 1f : z;
			Vector3 p = new Vector3((position.x - Screen.width / 2f) * d / k, (position.y - Screen.height / 2f) * d / k, z);
			return transform.position + transform.rotation * p;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat
	{
		RGB24 = 3
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is drawn, so the screen has nothing to read.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			values = new Dictionary<string, object>(source.values);
		}

		public void SetColor(string property, Color color)
		{
			values[property] = color;
		}

		public Color GetColor(string property)
		{
			object v;
			return values.TryGetValue(property, out v) && v is Color ? (Color)v : default(Color);
		}

		public void SetTexture(string property, Texture texture)
		{
			values[property] = texture;
		}

		public Texture GetTexture(string property)
		{
			object v;
			return values.TryGetValue(property, out v) ? v as Texture : null;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}
	}

	// material gives this renderer its own copy of the shared material on first use, as Unity does.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool own;

		internal override void Copied()
		{
			own = false;
		}

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material material
		{
			get
			{
				if (!own && sharedMaterial != null)
				{
					own = true;
					sharedMaterials[0] = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
				}
				return sharedMaterial;
			}
			set
			{
				own = true;
				sharedMaterial = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	// Local files and file:// addresses only; every other address fails as an offline request would.
	public class WWW
	{
		public readonly string url;
		public readonly string error;
		public readonly byte[] bytes;
		public readonly bool isDone = true;

		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (path.Contains("://"))
			{
				error = "no network: " + url;
				return;
			}
			try
			{
				bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string text
		{
			get { return bytes == null ? "" : new StreamReader(new MemoryStream(bytes), System.Text.Encoding.UTF8, true).ReadToEnd(); }
		}
	}

	public class LocalUser
	{
		public bool authenticated;
	}

	// Game Center. Nothing in the game signs in, so the host says whether the player is signed in.
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

		internal static void Reset()
		{
			localUser = new LocalUser();
			ReportedScores.Clear();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			if (callback != null)
			{
				callback(true);
			}
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Game Center leaderboard");
		}
	}
}
