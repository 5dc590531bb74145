// Stand-in for Unity's AudioSource: plays nothing and logs each Play.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public void Play ()
		{
			Debug.Log ("AudioSource.Play " + gameObject.name);
		}
	}
}
