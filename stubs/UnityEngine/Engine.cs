// Stand-in for Unity's player loop and its static services: the frame (Start, Update, physics,
// animation, LateUpdate, Invoke timers, end-of-frame destroys and level loads), the script
// messages found by reflection (private ones and base-class ones too), Instantiate's copy, and
// Time, Input, Screen, Debug, LayerMask, Random, Resources and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		public static readonly List<Exception> Exceptions = new List<Exception>();
		internal static int building;
		static bool loading;
		static int pendingLevel = -1;
		static bool pendingAdditive;

		class Timer
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		// Live scene objects, in the order they were made.
		public static IEnumerable<GameObject> AllObjects
		{
			get
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed)
					{
						yield return go;
					}
				}
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			doomed.Clear();
			timers.Clear();
			Exceptions.Clear();
			building = 0;
			loading = false;
			pendingLevel = -1;
			Time.Reset();
			Input.Reset();
			Screen.width = 800;
			Screen.height = 480;
			Random.InitState(0);
			Physics.Reset();
			Resources.Clear();
			Application.Reset();
			Social.Reset();
		}

		public static void Frame(float step)
		{
			Time.Advance(step);
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.live && !mb.started && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, "Start", null, false);
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.live && mb.started && !mb.destroyed)
				{
					Call(mb, "Update", null, false);
				}
			}
			// Physics steps once per frame using the frame's time, and no FixedUpdate message is
			// ever sent, unlike Unity's fixed-timestep loop.
			Physics.Step(Time.deltaTime);
			Animation.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.live && mb.started && !mb.destroyed)
				{
					Call(mb, "LateUpdate", null, false);
				}
			}
			RunTimers();
			EndOfFrame();
			Input.EndFrame();
		}

		internal static void Broadcast(string message, object value)
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				if (mb.awoken && !mb.destroyed)
				{
					Call(mb, message, value, value != null);
				}
			}
		}

		// Every component of the active scene objects whose type is T.
		internal static List<T> Active<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					if (c is T)
					{
						found.Add((T)c);
					}
				}
			}
			return found;
		}

		static List<MonoBehaviour> Scripts()
		{
			return Active<MonoBehaviour>();
		}

		// ---- script messages ----

		static MethodInfo[] Lookup(Type type, string name)
		{
			var key = (type, name);
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found))
			{
				return found;
			}
			found = new MethodInfo[2];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && n < 2 && found[n] == null && !m.IsGenericMethodDefinition)
					{
						found[n] = m;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		// Calls the message on the script; false when it has no such method.
		internal static bool Call(object target, string name, object value, bool withValue)
		{
			MethodInfo[] found = Lookup(target.GetType(), name);
			MethodInfo m = withValue && found[1] != null ? found[1] : found[0] ?? found[1];
			if (m == null)
			{
				return false;
			}
			object[] args = null;
			if (m == found[1])
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new object[] { value == null && p.IsValueType ? Activator.CreateInstance(p) : value };
			}
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, target, name);
			}
			catch (ArgumentException e)
			{
				Report(e, target, name);
			}
			return true;
		}

		static void Report(Exception e, object target, string name)
		{
			Exceptions.Add(e);
			Console.Error.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e);
		}

		// SendMessage to every script of an active object.
		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (go == null || !go.activeInHierarchy)
			{
				return false;
			}
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					any |= Call(c, name, value, value != null);
				}
			}
			return any;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found))
			{
				return found;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try
				{
					all = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					all = e.Types;
				}
				foreach (Type t in all)
				{
					if (found == null && t != null && t.Name == name && typeof(Component).IsAssignableFrom(t))
					{
						found = t;
					}
				}
			}
			types[name] = found;
			return found;
		}

		// ---- lifecycle ----

		internal static void Created(GameObject go)
		{
			if (building == 0)
			{
				go.inScene = true;
				objects.Add(go);
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && c.go.inScene && !loading && c.go.activeInHierarchy)
			{
				Activate(mb);
			}
		}

		static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null, false);
			}
			if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy)
			{
				Enable(mb);
			}
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.live)
			{
				mb.live = true;
				Call(mb, "OnEnable", null, false);
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable", null, false);
			}
		}

		// Runs a change of active state or parenting, then wakes or disables the scripts of the
		// objects whose active-in-hierarchy state it changed.
		internal static void ChangeActive(GameObject root, Action change)
		{
			if (!root.inScene || loading)
			{
				change();
				return;
			}
			List<KeyValuePair<GameObject, bool>> before = new List<KeyValuePair<GameObject, bool>>();
			foreach (Transform t in root.transform.Tree())
			{
				before.Add(new KeyValuePair<GameObject, bool>(t.go, t.go.activeInHierarchy));
			}
			change();
			foreach (KeyValuePair<GameObject, bool> pair in before)
			{
				GameObject go = pair.Key;
				if (go.destroyed || go.activeInHierarchy == pair.Value)
				{
					continue;
				}
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed)
					{
						continue;
					}
					if (pair.Value)
					{
						Disable(mb);
					}
					else
					{
						Activate(mb);
					}
				}
			}
		}

		// Wakes every script of the active scene objects that has not been woken yet.
		static void WakeAll()
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				if (!mb.destroyed && !mb.awoken)
				{
					Activate(mb);
				}
			}
		}

		// ---- Instantiate ----

		internal static Object Copy(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (Object.Dead(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Component comp = original as Component;
			GameObject source = comp != null ? comp.go : original as GameObject;
			if (source == null)
			{
				Object asset = original.ShallowCopy();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			building++;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
			}
			finally
			{
				building--;
			}
			foreach (object made in map.Values)
			{
				Component c = made as Component;
				if (c != null && !(c is Transform))
				{
					Repoint(c, map);
					c.Copied();
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = place ? position : source.transform.position;
			copy.transform.rotation = place ? rotation : source.transform.rotation;
			if (building == 0)
			{
				foreach (Transform t in copy.transform.Tree())
				{
					t.go.inScene = true;
					objects.Add(t.go);
				}
				if (!loading)
				{
					foreach (Transform t in copy.transform.Tree())
					{
						if (t.go.activeInHierarchy)
						{
							foreach (Component c in t.go.components.ToArray())
							{
								if (c is MonoBehaviour && !c.destroyed)
								{
									Activate((MonoBehaviour)c);
								}
							}
						}
					}
				}
			}
			return comp != null ? (Object)map[comp] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.self = source.self;
			map[source] = copy;
			Transform t = copy.transform;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if (parent != null)
			{
				t.up_ = parent;
				parent.children.Add(t);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				Component k = (Component)c.ShallowCopy();
				k.go = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.go, t, map);
			}
			return copy;
		}

		// Points the copy's fields that refer inside the copied tree at the copies; arrays and
		// lists get their own copy.
		static void Repoint(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					object mapped;
					if (v == null)
					{
						continue;
					}
					if (v is Object && map.TryGetValue(v, out mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							object e = a.GetValue(i);
							if (e is Object && map.TryGetValue(e, out mapped))
							{
								a.SetValue(mapped, i);
							}
						}
						f.SetValue(c, a);
					}
					else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList l = (IList)Activator.CreateInstance(v.GetType(), v);
						for (int i = 0; i < l.Count; i++)
						{
							if (l[i] is Object && map.TryGetValue(l[i], out mapped))
							{
								l[i] = mapped;
							}
						}
						f.SetValue(c, l);
					}
				}
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (!Object.Dead(obj))
			{
				doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
			}
		}

		static void EndOfFrame()
		{
			for (int i = 0; i < doomed.Count; i++)
			{
				if (doomed[i].Value <= Time.time)
				{
					Object obj = doomed[i].Key;
					doomed.RemoveAt(i--);
					Kill(obj);
				}
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				if (!pendingAdditive)
				{
					foreach (GameObject go in objects.ToArray())
					{
						if (!go.destroyed && go.transform.parent == null && !go.keep)
						{
							Kill(go);
						}
					}
					Application.loadedLevel = level;
				}
				loading = true;
				try
				{
					if (Application.LevelLoader != null)
					{
						Application.LevelLoader(level);
					}
				}
				finally
				{
					loading = false;
				}
				WakeAll();
			}
			objects.RemoveAll(go => go.destroyed);
		}

		internal static void LoadLevel(int level, bool additive)
		{
			pendingLevel = level;
			pendingAdditive = additive;
		}

		static void Kill(Object obj)
		{
			if (Object.Dead(obj))
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
					go.transform.up_ = null;
				}
				foreach (Transform t in go.transform.Tree())
				{
					foreach (Component c in t.go.components)
					{
						Finish(c);
					}
				}
				foreach (Transform t in go.transform.Tree())
				{
					t.go.destroyed = true;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp == null)
			{
				obj.destroyed = true;
			}
			else if (!(comp is Transform))
			{
				Finish(comp);
				comp.go.components.Remove(comp);
			}
		}

		static void Finish(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destroyed)
			{
				Disable(mb);
				if (mb.awoken)
				{
					Call(mb, "OnDestroy", null, false);
				}
				CancelInvoke(mb, null);
			}
			c.destroyed = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
		{
			timers.Add(new Timer { target = mb, method = method, due = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			timers.RemoveAll(t => t.target == (object)mb && (method == null || t.method == method));
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (t.due > Time.time || !timers.Contains(t))
				{
					continue;
				}
				if (t.target.destroyed)
				{
					timers.Remove(t);
					continue;
				}
				if (!t.target.go.activeInHierarchy)
				{
					continue;
				}
				timers.Remove(t);
				Call(t.target, t.method, null, false);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;

		internal static void Reset()
		{
			deltaTime = time = 0f;
			timeScale = 1f;
		}

		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Space = 32,
		A = 97,
		D = 100,
		Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouse, mouseBefore;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Reset()
		{
			held.Clear();
			wasHeld.Clear();
			touches.Clear();
			mouse = mouseBefore = false;
			mousePosition = acceleration = Vector3.zero;
		}

		// The host: the key is held this frame (down if it was not held the frame before).
		public static void PressKey(KeyCode key)
		{
			// A key counts as held only for the frame it is pressed in, because EndFrame clears
			// the held set. The host presses it again each frame to keep it down, unlike Unity,
			// which reads the real key.
			held.Add(key);
		}

		// The host: the mouse button's state and position for this frame.
		public static void SetMouse(bool isHeld, Vector3 position)
		{
			mouse = isHeld;
			mousePosition = position;
		}

		// The host: the touches of this frame.
		public static void SetTouches(params Touch[] current)
		{
			touches.Clear();
			touches.AddRange(current);
		}

		internal static void EndFrame()
		{
			wasHeld.Clear();
			wasHeld.UnionWith(held);
			held.Clear();
			mouseBefore = mouse;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !wasHeld.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return wasHeld.Contains(key) && !held.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 exists here. Any other button always reads false, unlike Unity.
			return button == 0 && mouse;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouse && !mouseBefore;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouse && mouseBefore;
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size stays fixed at 800 by 480 unless the host sets it.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ground", "solderDins" };
		public int value;

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName) >= 0 && layerName != "" ? Array.IndexOf(names, layerName) : -1;
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Random
	{
		/// <summary>
		/// The generator starts from seed 0, and Reset seeds it with 0 again, so every run gives
		/// the same numbers. Unity seeds it differently on each run.
		/// </summary>
		static System.Random rng = new System.Random(0);

		public static void InitState(int seed)
		{
			rng = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// NextDouble is always below 1, so max itself never comes back, while Unity's float
			// Range can return max.
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static void Clear()
		{
			builders.Clear();
			loaded.Clear();
		}

		// The host: a builder of the asset at this path (made once, on the first Load).
		public static void Register(string path, Func<Object> build)
		{
			builders[path] = build;
			loaded.Remove(path);
		}

		public static Object Load(string path)
		{
			Object found;
			if (loaded.TryGetValue(path, out found))
			{
				return found;
			}
			Func<Object> build;
			if (!builders.TryGetValue(path, out build))
			{
				return null;
			}
			Engine.building++;
			try
			{
				found = build();
			}
			finally
			{
				Engine.building--;
			}
			loaded[path] = found;
			return found;
		}

		public static Object Load(string path, Type type)
		{
			Object found = Load(path);
			if (found is GameObject && typeof(Component).IsAssignableFrom(type))
			{
				return ((GameObject)found).GetComponent(type);
			}
			return type.IsInstanceOfType(found) ? found : null;
		}

		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> all = new List<Object>();
			string prefix = path.TrimEnd('/') + "/";
			foreach (string key in new List<string>(builders.Keys))
			{
				if (key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				{
					Object found = Load(key, type);
					if (found != null)
					{
						all.Add(found);
					}
				}
			}
			return all.ToArray();
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Application
	{
		public static Action<int> LevelLoader;
		public static int loadedLevel;
		public static string persistentDataPath;
		public static RuntimePlatform platform;
		public static bool QuitRequested;
		static string streaming;

		internal static void Reset()
		{
			LevelLoader = null;
			loadedLevel = 0;
			persistentDataPath = Path.Combine(AppContext.BaseDirectory, "data");
			platform = RuntimePlatform.Android;
			QuitRequested = false;
			streaming = null;
		}

		public static string streamingAssetsPath
		{
			get { return streaming ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
			set { streaming = value; }
		}

		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index, false);
		}

		/// <summary>
		/// The level loads at the end of the frame, just as with LoadLevel, and nothing is
		/// returned, whereas Unity's LoadLevelAsync returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(int index)
		{
			Engine.LoadLevel(index, false);
		}

		public static void LoadLevelAdditive(int index)
		{
			Engine.LoadLevel(index, true);
		}

		public static void OpenURL(string url)
		{
			// The address is only written to the console; nothing is opened.
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			// Quit only sets QuitRequested and sends OnApplicationQuit, and only the first time.
			// The program keeps running, unlike a Unity player, which shuts down.
			if (!QuitRequested)
			{
				QuitRequested = true;
				Engine.Broadcast("OnApplicationQuit", null);
			}
		}
	}
}
