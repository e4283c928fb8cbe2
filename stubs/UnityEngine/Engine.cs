// Stand-in for the Unity 4 engine: the player loop, messages, coroutines, lifetime and levels.
// Engine is the host's side: it holds the level table, runs frames and resets the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isLoadingLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.Load(index, false); }
		public static void LoadLevelAdditive(int index) { Engine.Load(index, true); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.Load(index, false); }
		public static void Quit() { Engine.quit = true; }
	}

	public class AsyncOperation
	{
		/// <summary>
		/// isDone is an internal field in this stub; Unity's AsyncOperation exposes isDone and
		/// progress as public properties.
		/// </summary>
		internal bool isDone;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
		internal AsyncOperation operation;
	}

	public static class Engine
	{
		// The level table: index to the code that builds that level's objects, as the build settings list scenes.
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static bool quit;
		public static readonly List<string> errors = new List<string>();

		internal static bool building;
		static int frameCount;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float next, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>(ReferenceEqualityComparer.Instance);
		static readonly List<(int level, bool additive, AsyncOperation operation)> loads = new List<(int, bool, AsyncOperation)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static StreamWriter log;

		// The player log that print writes to; none when no path is set.
		public static string logPath { set { log?.Dispose(); log = value == null ? null : new StreamWriter(value) { AutoFlush = true }; } }

		public static void Reset()
		{
			objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear(); errors.Clear();
			quit = building = false;
			frameCount = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.isLoadingLevel = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.path = null;
			Input.axes.Clear(); Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			AndroidJavaClass.calls.Clear(); AndroidJavaClass.statics.Clear();
			RenderSettings.skybox = null;
		}

		// Takes an object and its children out of the level: a prefab, which levels hand to Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static List<GameObject> Live() { return objects.Where(go => go.activeInHierarchy).ToList(); }

		internal static void Log(object message) { log?.WriteLine(message); }

		// One frame of the player loop; what the host delivers comes before it. After Quit no frame runs.
		public static void Frame(float seconds)
		{
			if (quit) return;
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started && Runs(b))
					{
						any = true;
						Awake(b);
						b.started = true;
						Call(b, "Start", null, false);
					}
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Runs(b)) Call(b, "Update", null, false);
			foreach (Coroutine co in routines.ToList())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) routines.Remove(co);
				else if (co.operation != null ? co.operation.isDone : co.until >= 0 ? Time.time >= co.until : frameCount > co.frame)
				{
					routines.Remove(co);
					Step(co);
				}
			}
			for (int i = 0; i < invokes.Count; i++)
			{
				var inv = invokes[i];
				if (inv.owner.destroyed) invokes.RemoveAt(i--);
				else if (Time.time >= inv.next)
				{
					invokes[i] = (inv.owner, inv.method, inv.next + inv.rate, inv.rate);
					Call(inv.owner, inv.method, null, false);
				}
			}
			foreach (GameObject go in Live())
				go.GetComponent<Rigidbody>()?.Move(Time.deltaTime);
			foreach (var due in destroys.Where(d => d.Value <= Time.time).ToList())
			{
				destroys.Remove(due.Key);
				DestroyNow(due.Key);
			}
			foreach (var load in loads.ToList())
			{
				if (!load.additive)
					foreach (GameObject go in objects.ToList())
						if (go.transform.parent is null && !go.keep) DestroyNow(go);
				int first = objects.Count;
				building = true;
				levels[load.level]();
				building = false;
				foreach (GameObject go in objects.Skip(first).ToList()) AwakeObject(go);
				load.operation.isDone = true;
			}
			loads.Clear();
			Application.isLoadingLevel = false;
		}

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static AsyncOperation Load(int level, bool additive)
		{
			var operation = new AsyncOperation();
			Application.isLoadingLevel = true;
			loads.Add((level, additive, operation));
			return operation;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b is null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
		}
		static void AwakeObject(GameObject go)
		{
			if (go.activeInHierarchy)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
		}
		internal static void AwakeTree(GameObject root)
		{
			AwakeObject(root);
			foreach (Transform child in root.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		// Calls a method by name, whatever its access; one that returns IEnumerator runs as a coroutine.
		internal static void Call(Component c, string name, object arg, bool hasArg)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null) return;
			int count = m.GetParameters().Length;
			if (count > 1 || (count == 1 && !hasArg)) return;
			try
			{
				if (m.Invoke(c, count == 0 ? null : new[] { arg }) is IEnumerator routine)
					StartCoroutine((MonoBehaviour)c, routine);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		static void Error(Exception e)
		{
			errors.Add(e.ToString());
			Log(e);
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, name, arg, hasArg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Error(e);
				return;
			}
			// In this stub any other yielded value, a Coroutine included, resumes on the next
			// frame. Unity waits for a yielded Coroutine to finish.
			co.operation = co.routine.Current as AsyncOperation;
			co.until = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : -1;
			co.frame = frameCount;
			routines.Add(co);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add((owner, method, Time.time + time, rate));
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			float at = Time.time + t;
			if (!destroys.TryGetValue(obj, out float old) || at < old) destroys[obj] = at;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				go.inScene = false;
				foreach (Component c in go.components) c.destroyed = true;
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		// A copy of an object with its children and components; references inside the copied tree point at the copies.
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.CopyLocal(original.transform);
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					var twin = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(twin);
					map[c] = twin;
				}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.CopyLocal(child);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			return value != null && map.TryGetValue(value, out object twin) ? twin : value;
		}
	}
}
