// Stand-in for the Unity engine (UnityEngine): the frame loop, level loading, input, time, saved
// preferences, settings, logging and ray casts. Engine and the Input setters exist only in this
// stand-in, for the host that plays Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(GameObject target, double time)> destroys = new List<(GameObject, double)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static double time;

		/// <summary>Every object of the loaded level, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void RegisterLevel(string name, Action build)
		{
			builders[name] = build;
			Application.Loaded(name, false);
		}

		/// <summary>Removes the level's objects and builds the named level; one with no builder stays empty.</summary>
		public static void Load(string level)
		{
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			pendingLevel = null;
			Application.Loaded(level, true);
			if (builders.TryGetValue(level, out var build))
				build();
		}

		/// <summary>One frame of the given seconds: Start, Update, OnAnimatorMove and LateUpdate, then due Destroys and a pending load.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Input.NextFrame();
			var running = behaviours.Where(Runs).ToList();
			foreach (var behaviour in running.Where(b => !b.started && Runs(b)))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in running.Where(Runs))
				Call(behaviour, "Update");
			foreach (var behaviour in behaviours.Where(b => Runs(b) && b.GetComponent<Animator>() != null).ToList())
				Call(behaviour, "OnAnimatorMove");
			foreach (var behaviour in behaviours.Where(Runs).ToList())
				Call(behaviour, "LateUpdate");
			foreach (var due in destroys.Where(d => d.time <= time).ToList())
			{
				destroys.Remove(due);
				objects.Remove(due.target);
				behaviours.RemoveAll(b => b.gameObject == due.target);
				due.target.transform.parent = null;
			}
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		internal static void Destroy(GameObject target, float seconds)
		{
			destroys.Add((target, time + seconds));
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's method if it has one; an exception is logged, as Unity does, and play goes on.</summary>
		internal static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				found?.Invoke(behaviour, found.GetParameters().Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		public static int loadedLevel { get; private set; } = -1;
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = levels[index];
		}

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		internal static void Loaded(string name, bool current)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			if (current)
			{
				loadedLevel = levels.IndexOf(name);
				loadedLevelName = name;
			}
		}
	}

	public static class Time
	{
		/// <summary>The frame's seconds times timeScale, so 0 while paused.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> previous = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touches = new Touch[0];

		public static void SetKey(string name, bool pressed)
		{
			if (pressed)
				held.Add(name.ToLowerInvariant());
			else
				held.Remove(name.ToLowerInvariant());
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		public static void SetTouches(params Touch[] frameTouches)
		{
			touches = frameTouches;
		}

		internal static void NextFrame()
		{
			down = new HashSet<string>(held.Except(previous));
			up = new HashSet<string>(previous.Except(held));
			previous = new HashSet<string>(held);
		}

		public static bool GetKey(KeyCode key) => GetKey(key.ToString());
		public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
		public static bool GetKeyUp(string name) => up.Contains(name.ToLowerInvariant());
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>Kept in memory for the process, so each run starts as a fresh install.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() => level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Draws nothing: Unity shows rays only in its Scene view.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest active, enabled collider that the ray meets within maxDistance, leaving out any that holds the ray's start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var ray = direction.normalized;
			foreach (var collider in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled))
			{
				var min = collider.transform.position - collider.size / 2;
				var max = collider.transform.position + collider.size / 2;
				float near = 0, far = maxDistance;
				var inside = true;
				for (var axis = 0; axis < 3; axis++)
				{
					inside &= origin[axis] >= min[axis] && origin[axis] <= max[axis];
					if (ray[axis] == 0)
					{
						if (origin[axis] < min[axis] || origin[axis] > max[axis])
							far = -1;
						continue;
					}
					var t1 = (min[axis] - origin[axis]) / ray[axis];
					var t2 = (max[axis] - origin[axis]) / ray[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = collider, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
