// Stand-in for Unity's Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		// t is kept within 0 and 1, as in Unity.
		public static float Lerp (float a, float b, float t)
		{
			t= System.Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}
	}
}
