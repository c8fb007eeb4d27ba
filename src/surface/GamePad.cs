using kairo.unity.io;
using kairo.unity.surface;

namespace surface
{
	/// <summary>
	/// The on-screen pad below the game view: full (0), plain (1) or hidden (2), sized by the layout.
	/// </summary>
	public class GamePad : SurfaceBase
	{
		public static int SIZE_FULL = 120;
		public static int SIZE_PLAIN = 65;
		public static int SIZE_PLAIN_MIN = 40;

		private static GamePad instance_;

		public bool visibleTouchRange_;

		private int mode_;

		public static GamePad GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GamePad();
			}
			return instance_;
		}

		/// <summary>The pad reads nothing from the system pack.</summary>
		public static void Load(JarInflater jar)
		{
			GetInstance();
		}

		public int GetMode()
		{
			return mode_;
		}

		public void SetMode(int mode)
		{
			mode_ = mode;
		}

		public bool IsTouch()
		{
			return false;
		}
	}
}
