// Stand-in for the engine's player loop, host side: it keeps the scene's objects, builds scenes by
// name, plays fixed frames of 1/30 s and runs the scripts' Awake, Start, Update, coroutines, the
// animators' pass and LateUpdate, in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The scene builders by name; the start registers them.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string Scene;
		public static bool HasQuit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Queue<string> loads = new Queue<string>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static double time;
		static bool building;

		public static void Say(string line)
		{
			if (!building) Console.WriteLine(line);
		}

		/// <summary>A fresh start: every object goes, kept ones too, and the scene is built at once.</summary>
		public static void Start(string sceneName)
		{
			objects.ToList().ForEach(Object.Destroy);
			routines.Clear();
			loads.Clear();
			Time.timeScale = 1;
			HasQuit = false;
			Load(sceneName);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 30); n > 0 && !HasQuit; n--) Frame();
		}

		static void Frame()
		{
			Time.deltaTime = Time.timeScale / 30;
			time += Time.deltaTime;
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.parts.OfType<Behaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in live.Where(b => b.stage == 0)) { b.stage = 1; Call(b, "Awake", null); }
			foreach (var b in live.Where(b => b.stage == 1 && b)) { b.stage = 2; Call(b, "Start", null); }
			foreach (var b in live.Where(b => b)) Call(b, "Update", null);
			foreach (var r in routines.ToArray())
			{
				if (!r.owner) routines.Remove(r);
				else if (time >= r.at - 1e-6)
				{
					routines.Remove(r);
					Begin(r.owner, r.routine);
				}
			}
			foreach (var a in live.OfType<Animator>().Where(a => a)) a.Pose();
			foreach (var b in live.Where(b => b)) Call(b, "LateUpdate", null);
			while (loads.Count > 0) Load(loads.Dequeue());
		}

		static void Load(string sceneName)
		{
			var build = Scenes[sceneName];
			objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
			building = true;
			build();
			building = false;
			Scene = sceneName;
			Say("scene " + sceneName + " loaded");
		}

		/// <summary>Runs the routine up to its next yield; a WaitForSeconds resumes it that much scaled time later.</summary>
		internal static void Begin(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static object Call(object target, string methodName, object value)
		{
			var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
