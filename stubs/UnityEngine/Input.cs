// Stand-in for Unity's Input: the start sets the accelerometer and the key that went down this frame.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode pressed;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == pressed;
		}
	}
}
