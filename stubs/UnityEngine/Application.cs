// Stand-in for Unity's Application.
namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;

		// The scene is loaded at the end of this frame.
		public static void LoadLevelAdditive (string level)
		{
			Engine.loading.Add (level);
		}

		public static void Quit ()
		{
			Engine.quit= true;
		}
	}
}
