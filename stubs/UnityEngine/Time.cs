// Stand-in for Unity's Time: a frame is 1/60 s.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime= 1f / 60f;
		public static float time;
		public static float timeScale= 1;
	}
}
