// Stand-in for Unity's Object, the base of everything in a scene.
namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes a GameObject out of the scene.
		public static void Destroy (Object o)
		{
			GameObject.all.Remove (o as GameObject);
		}
	}
}
