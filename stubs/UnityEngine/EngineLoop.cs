// Plain stand-in for the Unity engine's frame loop, which Unity runs itself and has no public call
// for: the example and the tests run frames with RunFrame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<IEnumerator> waiting = new List<IEnumerator> ();

		// A coroutine runs at once to its first yield, then resumes once a frame.
		internal static void Start (IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				waiting.Add (routine);
			}
		}

		// Updates the enabled, active behaviours, then resumes the coroutines that were waiting
		// when the frame began; returns whether any were.
		public static bool RunFrame ()
		{
			List<IEnumerator> resumed = waiting;
			waiting = new List<IEnumerator> ();
			foreach (GameObject gameObject in objects.ToArray ())
			{
				if (!gameObject.activeInHierarchy)
					continue;

				foreach (Component component in gameObject.components.ToArray ())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					MethodInfo update = component.GetType ().GetMethod ("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (behaviour != null && behaviour.enabled && update != null)
					{
						update.Invoke (component, null);
					}
				}
			}
			foreach (IEnumerator routine in resumed)
			{
				Start (routine);
			}
			return resumed.Count > 0;
		}
	}
}
