// Stand-in for Unity's player loop and scene: the host and the tests run the frames that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(GameObject target, float at)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static int frame;

		// Every object of the scene, inactive ones too, in the order they were made.
		public static IReadOnlyList<GameObject> Objects => objects;

		// Runs one frame of the given length in real seconds.
		public static void Step(float seconds)
		{
			// What the host or a test destroyed between frames is gone before this one starts.
			DestroyDue();
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().Select(s => (o, s))).ToArray();
			foreach (var (o, s) in scripts)
				if (!s.awoken && o.activeInHierarchy && !o.destroyed)
				{
					s.awoken = true;
					Call(s, "Awake", null);
					if (s.enabled)
						Call(s, "OnEnable", null);
				}
			foreach (var (o, s) in scripts)
				if (s.awoken && !s.started && s.enabled && o.activeInHierarchy && !o.destroyed)
				{
					s.started = true;
					Call(s, "Start", null);
				}
			foreach (var (o, s) in scripts)
				if (s.started && s.enabled && o.activeInHierarchy && !o.destroyed)
					Call(s, "Update", null);
			foreach (var r in routines.ToArray())
				if (r.frame < frame && r.at <= Time.time)
				{
					routines.Remove(r);
					if (r.owner)
						Resume(r.owner, r.routine);
				}
			DestroyDue();
			ControlFreak2.CF2Input.EndFrame();
			SceneManager.Load();
		}

		// Runs frames of the given length for a number of real seconds.
		public static void Run(float seconds, float frameLength = 1f / 30)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameLength)
				Step(frameLength);
		}

		// Takes a prefab out of the scene: it stays as a template for Instantiate.
		public static void KeepOutOfScene(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (var child in prefab.transform.children)
				KeepOutOfScene(child.gameObject);
		}

		public static void Clear()
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			destroys.Clear();
			routines.Clear();
		}

		internal static void Destroy(GameObject target, float t) => destroys.Add((target, Time.time + t));

		static void DestroyDue()
		{
			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time)
				{
					destroys.Remove(d);
					Remove(d.target);
				}
		}

		static void Remove(GameObject o)
		{
			if (o.destroyed)
				return;
			o.destroyed = true;
			objects.Remove(o);
			foreach (var child in o.transform.children.ToArray())
				Remove(child.gameObject);
			o.transform.parent = null;
		}

		internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components.Skip(1))
				map[c] = copy.AddComponent(c.GetType());
			foreach (var child in original.transform.children)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return;
			}
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add((owner, routine, Time.time + wait, frame));
		}

		// Calls a message method, private or public, as Unity does; a script's exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour target, string method, object value)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null)
				return;
			var p = m.GetParameters();
			try
			{
				m.Invoke(target, p.Length == 0 ? null : new[] { value is string s && p[0].ParameterType != typeof(string) ? Convert.ChangeType(s, p[0].ParameterType) : value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
