// Stand-in for the native app plug-in bridge (outside code; the device side of start-up and shut-down):
// keeps what it was started with.
namespace native
{
	public static class AppPlugin
	{
		public static string Language { get; private set; }
		public static bool Running { get; private set; }

		public static void Init(string language, bool print, string base64PublicKey)
		{
			Language = language;
			Running = true;
		}

		public static void Finish()
		{
			Running = false;
		}
	}
}
