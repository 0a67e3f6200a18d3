// Stand-in for the Unity engine (not the engine itself): the scene, the call order of the
// scripts' messages, coroutines on a fixed-step clock and scene loading. The host program
// (play/) registers one builder per scene and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> sRoots = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
		static int sBuilding;
		static string sPendingScene;

		/// <summary>Fixed time step of one frame.</summary>
		public const float Step = 1f / 30f;
		/// <summary>Where the engine's visible effects go (open url, scene loaded, the stand-ins' notes).</summary>
		public static Action<string> Output = Console.WriteLine;
		public static string LoadedScene { get; private set; } = "";
		/// <summary>How many scenes have been loaded so far.</summary>
		public static int Loads { get; private set; }
		public static int LoadedIndex { get; private set; } = -1;
		/// <summary>Clips played since the host last read them: (object name, clip name).</summary>
		public static readonly List<KeyValuePair<string, string>> Sounds = new List<KeyValuePair<string, string>>();
		/// <summary>What OnGUI drew on the last frame.</summary>
		public static readonly List<string> GuiLines = new List<string>();
		/// <summary>Run at the start of every frame, before Start and Update: the network stand-ins hand on what arrived.</summary>
		public static readonly List<Action> FrameStart = new List<Action>();

		public static void RegisterScene(string name, Action build) { sScenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static bool HasScene(string name) { return sScenes.Any(s => s.Key == name); }
		public static IEnumerable<GameObject> Roots { get { return sRoots.Where(g => !g.mDestroyed).ToList(); } }

		/// <summary>Makes a template object (a prefab): Find does not see it and its scripts do not run.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.mTemplate = true;
			sRoots.Remove(go);
			return go;
		}

		/// <summary>As in Unity, a scene that is not in the build is reported and not loaded.</summary>
		internal static void RequestLoad(string name)
		{
			if (HasScene(name)) sPendingScene = name;
			else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}
		internal static void RequestLoad(int index) { sPendingScene = sScenes[index].Key; }

		/// <summary>Unloads the scene, builds the named one, then wakes its objects.</summary>
		public static void LoadScene(string name)
		{
			int index = sScenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("no scene " + name);
			sPendingScene = null;
			foreach (GameObject go in Roots) DestroyNow(go);
			LoadedScene = name;
			LoadedIndex = index;
			Loads++;
			Building(sScenes[index].Value);
			foreach (GameObject go in Roots) Transition(go, () => { });
			Output("scene " + name);
		}

		/// <summary>Removes every object and pending work: a fresh start for tests.</summary>
		public static void Clear()
		{
			foreach (GameObject go in Roots) DestroyNow(go);
			sRoots.Clear();
			sDestroys.Clear();
			sPendingScene = null;
			Sounds.Clear();
			GuiLines.Clear();
			Input.Clear();
			Time.Reset();
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>One frame: Start, Update, coroutines, LateUpdate, OnGUI, then destroys and a scene load.</summary>
		public static void Frame()
		{
			Time.Advance();
			foreach (Action a in FrameStart.ToList()) a();
			List<MonoBehaviour> all = Behaviours().ToList();
			foreach (MonoBehaviour b in all)
				if (Runs(b) && !b.mStarted)
				{
					b.mStarted = true;
					object r = Call(b, "Start");
					if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
				}
			foreach (MonoBehaviour b in all) if (Runs(b) && b.mStarted) Call(b, "Update");
			foreach (MonoBehaviour b in all)
				foreach (Coroutine c in b.mCoroutines.ToList())
					if (!b.mDestroyed && b.gameObject.activeInHierarchy) c.Resume();
			foreach (MonoBehaviour b in all) if (Runs(b) && b.mStarted) Call(b, "LateUpdate");
			GuiLines.Clear();
			GUI.color = Color.white;
			foreach (MonoBehaviour b in all) if (Runs(b) && b.mStarted) Call(b, "OnGUI");
			foreach (KeyValuePair<Object, float> d in sDestroys.ToList())
				if (d.Value <= Time.time) { sDestroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (sPendingScene != null) LoadScene(sPendingScene);
		}

		static bool Runs(MonoBehaviour b) { return !b.mDestroyed && b.enabled && b.mAwoken && b.gameObject.activeInHierarchy; }

		internal static void Building(Action build)
		{
			sBuilding++;
			try { build(); } finally { sBuilding--; }
		}

		/// <summary>Runs a change of activity, then sends Awake, OnEnable and OnDisable to the
		/// scripts under root whose state it changed, in hierarchy order; scripts left inactive
		/// (disabled ones too) lose their coroutines.</summary>
		internal static void Transition(GameObject root, Action change)
		{
			if (sBuilding > 0) { change(); return; }
			Transform top = root.transform;
			List<MonoBehaviour> before = Live(top).ToList();
			change();
			foreach (MonoBehaviour b in All(top))
				if (!b.gameObject.activeInHierarchy) foreach (Coroutine c in b.mCoroutines.ToList()) c.Stop();
			List<MonoBehaviour> after = All(top).Where(b => !b.mDestroyed && b.enabled && b.gameObject.activeInHierarchy).ToList();
			foreach (MonoBehaviour b in before.Except(after))
			{
				b.mOnEnabled = false;
				Call(b, "OnDisable");
			}
			foreach (MonoBehaviour b in All(top))
			{
				if (b.mDestroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.mAwoken) { b.mAwoken = true; Call(b, "Awake"); }
				if (b.enabled && !b.mOnEnabled && !b.mDestroyed && b.gameObject.activeInHierarchy) { b.mOnEnabled = true; Call(b, "OnEnable"); }
			}
		}

		static IEnumerable<MonoBehaviour> All(Transform top)
		{
			return top.SelfAndDescendants().SelectMany(t => t.gameObject.mComponents.OfType<MonoBehaviour>().ToList());
		}
		static IEnumerable<MonoBehaviour> Live(Transform top) { return All(top).Where(b => b.mOnEnabled); }

		internal static void ScheduleDestroy(Object obj, float at) { sDestroys.Add(new KeyValuePair<Object, float>(obj, at)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) Finish(b);
				c.mDestroyed = true;
				c.gameObject.mComponents.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
			{
				foreach (MonoBehaviour b in t.gameObject.mComponents.OfType<MonoBehaviour>().ToList()) Finish(b);
				foreach (Component c in t.gameObject.mComponents) c.mDestroyed = true;
				t.gameObject.mDestroyed = true;
			}
			if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
			sRoots.Remove(go);
		}

		static void Finish(MonoBehaviour b)
		{
			foreach (Coroutine c in b.mCoroutines.ToList()) c.Stop();
			if (b.mOnEnabled) { b.mOnEnabled = false; Call(b, "OnDisable"); }
			if (b.mAwoken) Call(b, "OnDestroy");
			b.mDestroyed = true;
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			return Roots.SelectMany(r => r.transform.SelfAndDescendants().Select(t => t.gameObject)).ToList();
		}
		internal static IEnumerable<Component> AllComponents(bool includeInactive)
		{
			return AllObjects().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.mComponents.ToList());
		}
		static IEnumerable<MonoBehaviour> Behaviours() { return AllComponents(false).OfType<MonoBehaviour>(); }

		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
			if (sMethods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo best = null, converted = null, none = null;
			for (Type t = type; t != null && best == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) { best = m; break; }
					if (ps.Length == 1 && (value == null || value is string && (ps[0].ParameterType.IsPrimitive || ps[0].ParameterType.IsEnum))) converted = converted ?? m;
					if (ps.Length == 0) none = none ?? m;
				}
			// With no value the method without parameters comes first, as in Unity.
			return sMethods[key] = value == null ? none ?? converted : best ?? converted ?? none;
		}

		static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, null);
			if (m == null || m.GetParameters().Length != 0) return null;
			return Invoke(b, m, null);
		}

		static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		/// <summary>SendMessage: every script on the object with that method, private ones too.</summary>
		internal static bool Deliver(GameObject go, string method, object value)
		{
			bool any = false;
			foreach (MonoBehaviour b in go.mComponents.OfType<MonoBehaviour>().ToList())
			{
				if (b.mDestroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), method, value);
				if (m == null) continue;
				any = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { Argument(ps[0].ParameterType, value) };
				object r = Invoke(b, m, args);
				if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
			}
			return any;
		}

		/// <summary>The value as the parameter takes it: a text such as a peer sends is read as a number, flag or enum.</summary>
		static object Argument(Type type, object value)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			string s = (string)value;
			return type.IsEnum ? Enum.Parse(type, s) : Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	/// <summary>A running coroutine: a stack of iterators, resumed once a frame after Update.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour mOwner;
		readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		float mWaitUntil = float.MinValue;
		int mSteppedFrame = -1;
		Coroutine mWaitFor;
		internal bool mDone;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mStack.Push(routine);
		}

		internal void Stop() { mDone = true; mOwner.mCoroutines.Remove(this); }

		internal void Resume()
		{
			// A frame's steps add up in floats: a wait that ends within rounding of now has ended.
			if (mDone || Time.time < mWaitUntil - 1e-4f || mSteppedFrame == Time.frameCount) return;
			if (mWaitFor != null && !mWaitFor.mDone) return;
			Step();
		}

		internal void Step()
		{
			mWaitFor = null;
			mSteppedFrame = Time.frameCount;
			while (!mDone)
			{
				IEnumerator top = mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); more = false; mStack.Clear(); }
				if (!more)
				{
					if (mStack.Count > 0) mStack.Pop();
					if (mStack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds) mWaitUntil = Time.time + ((WaitForSeconds)y).mSeconds;
				else if (y is Coroutine) mWaitFor = (Coroutine)y;
				else if (y is IEnumerator) { mStack.Push((IEnumerator)y); continue; }
				return;
			}
		}
	}
}
