// Stand-in for the Unity engine's frame loop, which Unity runs itself: it wakes and starts the
// behaviours of active objects, then runs Update, the coroutines' steps and LateUpdate, and at the
// end of the frame loads the scenes that Application.LoadLevelAdditive asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// what builds each scene that can be loaded, by name
		public static Dictionary<string, Action> scenes= new Dictionary<string, Action> ();
		public static List<string> loading= new List<string> ();
		public static List<IEnumerator> coroutines= new List<IEnumerator> ();
		public static bool quit;

		public static void Frame ()
		{
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awake)) {
				b.awake= true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started= true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "Update");
			foreach (IEnumerator c in coroutines.ToList ())
				if (!c.MoveNext ())
					coroutines.Remove (c);
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "LateUpdate");
			foreach (string level in loading)
				scenes[level] ();
			loading.Clear ();
			Input.pressed= KeyCode.None;
			Time.time += Time.deltaTime;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Call (MonoBehaviour b, string method)
		{
			b.GetType ().GetMethod (method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke (b, null);
		}
	}
}
