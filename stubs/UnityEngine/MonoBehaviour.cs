// Stand-in for Unity's MonoBehaviour: Engine calls its Awake, Start, Update and LateUpdate.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		// Runs the coroutine to its first yield now; Engine runs the rest a step a frame.
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.coroutines.Add (routine);
		}
	}
}
