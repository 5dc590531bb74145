// Stand-in for Unity's Debug: logs to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}
}
