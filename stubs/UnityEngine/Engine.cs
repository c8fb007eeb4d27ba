// Stand-in for the Unity engine's static settings and log (outside code): plain values the start
// program can read.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
	}

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}
}
