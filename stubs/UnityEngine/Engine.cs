// Stand-in for the Unity engine's player loop: the part of the engine that a host program drives.
// The host registers scene builders and Resources assets, loads a scene and calls Frame; the
// frame runs Start, mouse events, Update, coroutines, animation, physics, OnGUI, deferred
// destroys and then a pending scene load, in simulated time (1/60 s a frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double since;
	}

	public static partial class Engine
	{
		public const float DeltaTime = 1f / 60;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(string name, bool additive, AsyncOperation operation)> loads = new List<(string, bool, AsyncOperation)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Dictionary<Type, MethodInfo>> methods = new Dictionary<string, Dictionary<Type, MethodInfo>>();
		static List<GameObject> building;
		static GameObject mouseTarget;

		internal static int frame;
		internal static double time;
		/// <summary>The frame of the last plain scene load.</summary>
		internal static int loadFrame;

		/// <summary>Where print, Debug.Log and scene loads go.</summary>
		public static TextWriter Output = Console.Out;

		/// <summary>The scenes loaded since the last plain load, joined by '+'.</summary>
		public static string Scene { get; private set; } = "";

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		internal static void Log(string message)
		{
			Output.WriteLine(message);
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		internal static Object Resource(string path)
		{
			return resources.TryGetValue(path, out Object o) ? o : null;
		}

		/// <summary>Makes an object that lives outside every scene, as a prefab does: it gets no
		/// Awake, Start or Update, and Instantiate copies it into the scene.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false) { asset = true };
		}

		/// <summary>Clears every object, pending load, coroutine, input and the clock.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			loads.Clear();
			coroutines.Clear();
			Physics.contacts.Clear();
			Physics.triggers.Clear();
			Input.Clear();
			GUI.Clear();
			mouseTarget = null;
			frame = 0;
			time = 0;
			Scene = "";
			QuitRequested = false;
		}

		/// <summary>Loads a scene at once, as the engine does with the first scene.</summary>
		public static void Load(string name)
		{
			QueueLoad(name, false);
			RunLoads();
		}

		internal static void Register(GameObject go)
		{
			go.bornFrame = frame;
			objects.Add(go);
			if (building != null) building.Add(go);
		}

		internal static void Added(GameObject go, Component c)
		{
			if (!go.asset && building == null) Awaken(c);
		}

		static void Awaken(Component c)
		{
			if (c is MonoBehaviour b) Call(b, "Awake");
			if (c is AudioSource a && a.playOnAwake && c.owner.activeInHierarchy) a.Play();
		}

		static void Awaken(List<GameObject> gos)
		{
			foreach (GameObject go in gos)
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed) Awaken(c);
		}

		/// <summary>Copies a hierarchy into the scene: fields are copied, references into the
		/// copied hierarchy are pointed at the copies, and Awake runs once all is copied.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			GameObject root = CloneTree(original, null, map, made);
			root.name = original.name + "(Clone)";
			foreach (GameObject go in made)
				foreach (Component c in go.components)
				{
					if (c is Transform) continue;
					foreach (FieldInfo f in Fields(c))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object copy))
							f.SetValue(c, copy);
					c.Cloned();
				}
			Awaken(made);
			return root;
		}

		/// <summary>A component's own fields and those of its classes up to Component.</summary>
		static IEnumerable<FieldInfo> Fields(Component c)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			var go = new GameObject(source.name, false) { layer = source.layer, tag = source.tag };
			go.SetActive(source.activeSelf);
			Register(go);
			made.Add(go);
			map[source] = go;
			Transform st = source.transform, t = go.transform;
			map[st] = t;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			t.CopyLocal(st);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				foreach (FieldInfo f in Fields(c))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(copy, f.GetValue(c));
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children.ToArray())
				CloneTree(child.gameObject, t, map, made);
			return go;
		}

		internal static void DestroyLater(Object obj)
		{
			destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				c.destroyed = true;
				c.owner.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			Transform t = (Transform)go.components[0];
			foreach (Transform child in t.children.ToArray())
				DestroyNow(child.owner);
			if (t.parentTransform != null) t.parentTransform.children.Remove(t);
			objects.Remove(go);
			foreach (Component comp in go.components.ToArray())
				if (comp is MonoBehaviour b) Call(b, "OnDestroy");
			go.destroyed = true;
			foreach (Component comp in go.components) comp.destroyed = true;
			if (mouseTarget == go) mouseTarget = null;
		}

		internal static void QueueLoad(string name, bool additive, AsyncOperation operation = null)
		{
			loads.Add((name, additive, operation));
		}

		static void RunLoads()
		{
			while (loads.Count > 0)
			{
				var (name, additive, operation) = loads[0];
				loads.RemoveAt(0);
				if (!scenes.TryGetValue(name, out Action build))
				{
					Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
					continue;
				}
				if (!additive)
				{
					foreach (GameObject go in objects.ToArray())
						if (((Transform)go.components[0]).parentTransform == null && !go.persistent) DestroyNow(go);
					Scene = name;
					loadFrame = frame;
				}
				else Scene += "+" + name;
				building = new List<GameObject>();
				List<GameObject> made = building;
				try
				{
					build();
				}
				finally
				{
					building = null;
				}
				Awaken(made);
				if (operation != null) operation.isDone = true;
				Log("Loaded scene " + name + (additive ? " (additive)" : ""));
			}
		}

		/// <summary>Calls a method of that name on the behaviour, public or not; false when it has
		/// none. An exception is printed, as Unity logs it, and the game goes on.</summary>
		internal static bool Call(MonoBehaviour b, string method, object argument = null)
		{
			return Call(b, method, Method(method), argument);
		}

		static Dictionary<Type, MethodInfo> Method(string name)
		{
			if (!methods.TryGetValue(name, out Dictionary<Type, MethodInfo> byType))
				methods[name] = byType = new Dictionary<Type, MethodInfo>();
			return byType;
		}

		static bool Call(MonoBehaviour b, string method, Dictionary<Type, MethodInfo> byType, object argument)
		{
			Type type = b.GetType();
			if (!byType.TryGetValue(type, out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == method && candidate.GetParameters().Length <= 1) m = candidate;
				byType[type] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method + ")");
			}
			return true;
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled && b.started == started) list.Add(b);
			return list;
		}

		static void Broadcast(string method)
		{
			Dictionary<Type, MethodInfo> byType = Method(method);
			foreach (MonoBehaviour b in Behaviours(true))
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, method, byType, null);
		}

		static void SendMouse(GameObject go, string method)
		{
			if (go && go.activeInHierarchy)
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
					if (b.enabled) Call(b, method);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			frame++;
			time = frame * (double)DeltaTime;

			// Start, also for behaviours that the Start calls of this pass create or activate.
			for (List<MonoBehaviour> fresh = Behaviours(false); fresh.Count > 0; fresh = Behaviours(false))
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					if (!b.destroyed) Call(b, "Start");
				}

			if (Input.MouseWentDown)
			{
				mouseTarget = HitTest(Input.mousePosition);
				SendMouse(mouseTarget, "OnMouseDown");
				GUI.Click(Input.mousePosition);
			}
			else if (Input.MouseHeld)
				SendMouse(mouseTarget, "OnMouseDrag");
			if (Input.MouseWentUp)
			{
				SendMouse(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}

			Broadcast("Update");
			RunCoroutines();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Animation a && a.enabled) a.Advance(DeltaTime);
			Physics.Step();

			GUI.BeginFrame();
			Broadcast("OnGUI");
			GUI.EndFrame();

			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			RunLoads();
			Input.EndFrame();
		}

		/// <summary>The topmost GUIText or GUITexture under the point (pixels, y up), else the
		/// nearest collider under it, seen by the main camera (one world unit a pixel).</summary>
		static GameObject HitTest(Vector2 point)
		{
			GameObject best = null;
			float bestZ = float.NegativeInfinity;
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (GUIElement e in go.GetComponents<GUIElement>())
						if (e.enabled && e.ScreenRect().Contains(point) && go.transform.position.z > bestZ)
						{
							best = go;
							bestZ = go.transform.position.z;
						}
			Camera cam = Camera.main;
			if (best != null || cam == null) return best;
			Vector3 origin = cam.transform.position;
			RaycastHit hit;
			if (Physics.Raycast(new Vector3(origin.x + point.x, origin.y + point.y, origin.z), new Vector3(0, 0, 1), out hit, float.MaxValue))
				return hit.transform.gameObject;
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Log(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
				return false;
			}
			c.frame = frame;
			c.since = time;
			return true;
		}

		static bool Ready(Coroutine c)
		{
			if (frame <= c.frame) return false;
			switch (c.routine.Current)
			{
				case WaitForSeconds w: return time + 1e-9 >= c.since + w.seconds;
				case WWW w: w.Wait(); return true;
				case AsyncOperation o: return o.isDone;
				default: return true;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed)
					coroutines.Remove(c);
				else if (c.owner.owner.activeInHierarchy && Ready(c) && !Step(c))
					coroutines.Remove(c);
			}
		}
	}
}
