// Stand-in for the rest of the UnityEngine API the scripts call: cameras, renderers and materials, GL lines
// (recorded, not drawn), audio (timed, not heard), sprites, text assets and Resources (read from
// Resources/ beside the program), PlayerPrefs (kept in the file EngineHost.PrefsPath names),
// Application, Debug; and the UnityEngine.UI namespace, which three scripts import.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	/// <summary>A camera: after each frame's Update, EngineHost.Step calls OnPostRender on its object's behaviours.</summary>
	public class Camera : Behaviour { }

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public static class GL
	{
		public const int LINES = 1;
		/// <summary>The lines drawn since the scene was emptied, each its two ends.</summary>
		public static readonly List<Vector3[]> lines = new List<Vector3[]>();
		private static readonly List<Vector3> vertices = new List<Vector3>();
		private static int mode;

		public static void Begin(int drawMode) { mode = drawMode; vertices.Clear(); }
		/// <summary>
		/// The colour is dropped, so recorded lines carry no colour; Unity's GL.Color sets the
		/// colour of the vertices that follow.
		/// </summary>
		public static void Color(Color c) { }
		public static void Vertex(Vector3 v) { vertices.Add(v); }

		public static void End()
		{
			for (int i = 0; mode == LINES && i + 1 < vertices.Count; i += 2) lines.Add(new[] { vertices[i], vertices[i + 1] });
			vertices.Clear();
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts one second unless this field is set; in Unity, length is read-only and
		/// comes from the audio data.
		/// </summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		/// <summary>The clips PlayOneShot played, oldest first.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		private float endsAt = -1f;

		public bool isPlaying { get { return Time.realtimeSinceStartup < endsAt; } }

		public void Play()
		{
			if (clip != null) endsAt = Time.realtimeSinceStartup + clip.length / pitch;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { played.Add(oneShot); }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Any type other than TextAsset gives null here, while Unity's Resources.Load also
			// loads sprites, audio clips and other assets.
			if (file == null || systemTypeInstance != typeof(TextAsset)) return null;
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(EngineHost.PrefsPath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(EngineHost.PrefsPath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		private static void Set(string key, string value)
		{
			Values[key] = value;
			// Each set writes the whole file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save is called or the application quits.
			File.WriteAllText(EngineHost.PrefsPath, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
		Korean,
		Russian,
		Vietnamese
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				// Only four languages are mapped, and every other culture reads as English; Unity
				// reports many more SystemLanguage values.
				switch (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
				case "ja": return SystemLanguage.Japanese;
				case "ko": return SystemLanguage.Korean;
				case "ru": return SystemLanguage.Russian;
				case "vi": return SystemLanguage.Vietnamese;
				default: return SystemLanguage.English;
				}
			}
		}

		public static void OpenURL(string url) { EngineHost.Print("OpenURL: " + url); }
		public static void Quit() { EngineHost.QuitRequested = true; }
		public static void LoadLevel(string name) { EngineHost.LoadLevel(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Print(message + string.Empty); }
	}
}

namespace UnityEngine.UI
{
	internal class NamespaceMarker { }
}
