// Stand-in for Unity's AudioListener.
namespace UnityEngine
{
	public static class AudioListener
	{
		public static float volume= 1;
	}
}
