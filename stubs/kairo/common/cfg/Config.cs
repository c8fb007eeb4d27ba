// Stand-in for the kairo framework's build settings (outside code): the switches of this build.
// The start program (run/) and tests may change the static fields.
namespace kairo.common.cfg
{
	public static class Config
	{
		// Lite build: the trial restrictions stay in force.
		public static bool TRIAL_VERSION = true;
		// Boot registers with the game server.
		public static bool REGIST_ENABLE = true;

		// Debug switches (run/ --debug turns DEBUG, DEBUG_CMD and PRINT on).
		public static bool DEBUG = false;
		public static bool DEBUG_CMD = false;
		public static bool DEBUG_FAST = false;
		public static bool DEBUG_SLOW = false;
		public static bool PRINT = false;
		public static bool FPS_UNLIMITED = false;

		public static bool UNITY_EDITOR = false;

		public static int AD_SIZE = 0;
		public static int APPLI_TYPE = 0;

		// The game server's address: the in-process stand-in answers every request under it.
		public static string URL_SERVER = "http://localhost/";
		public static string URL_VERSIONUP = URL_SERVER + "versionup";
		public static string BASE64_PUBLIC_KEY = "";

		// Version of this app, compared with the server's latest version.
		public static int APPLI_VERSION = 100;

		// Draw statistics shown by the debug print form.
		public static int drawImageCount_;
		public static int drawStringCount_;
		public static int drawShapeCount_;
		public static int drawImageArea_;
		public static int drawSourceImageArea_;
		public static long createImageArea_;
	}
}
