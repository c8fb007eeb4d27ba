using kairo.unity.surface;

namespace system.surface
{
	/// <summary>
	/// The ad banner's place below the game view and pad; the layout gives it the ad height.
	/// </summary>
	public class GameBanner : SurfaceBase
	{
		private static GameBanner instance_;

		public static GameBanner GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameBanner();
			}
			return instance_;
		}
	}
}
