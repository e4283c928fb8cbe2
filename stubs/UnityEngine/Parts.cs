// Stand-in for the Unity 4 engine: device and renderer parts that hold state only, input, time,
// saved preferences and the Android Java bridge (com.th.speedracing.StreetRacing.MainActivity and
// its ad network cannot be had: calls are recorded, static fields answer what the host set).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		bool playing;
		public bool isPlaying { get { return playing && enabled; } }
		public void Play() { playing = enabled; }
		public void Pause() { playing = false; }
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public Matrix4x4 projectionMatrix;
	}

	public class TrailRenderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public float minEnergy, maxEnergy;
	}

	public class Material : Object
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing in this stub, while Unity draws the ray in the scene view.
		/// </summary>
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing here, while Unity vibrates the handheld device.
		/// </summary>
		public static void Vibrate() { }
	}

	public enum KeyCode { Space = 32 }

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration { get; set; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	// Kept in a text file, a key and its value a line, when the host sets the path; else in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file != null && File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] kv = line.Split('\t');
						values[kv[0]] = kv[1];
					}
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}

	public class AndroidJavaClass
	{
		public static readonly List<string> calls = new List<string>();
		public static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }
		/// <summary>
		/// Only the class and method name are recorded, and the arguments are ignored, while Unity
		/// passes the call and its arguments to the Java class.
		/// </summary>
		public void CallStatic(string methodName, params object[] args) { calls.Add(className + "." + methodName); }
		public T GetStatic<T>(string fieldName) { return statics.TryGetValue(className + "." + fieldName, out object v) ? (T)v : default(T); }
	}
}
