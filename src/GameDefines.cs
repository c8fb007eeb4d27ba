using kairo.common.cfg;

/// <summary>
/// Build and platform settings of the game.
/// </summary>
public static class GameDefines
{
	/// <summary>True when quitting must go through the SDK's own exit.</summary>
	public static bool B_NeedCallSDKQuit = false;

	/// <summary>Ad banner shown; SurfaceManager.UpdateAdMobView sets it from the ad-remover purchase.</summary>
	public static bool ADMOB_ENABLE = false;

	/// <summary>The game's site (a setting; points at the game server's address).</summary>
	public static string URL_SITE = Config.URL_SERVER + "site";

	public static int GetAdHeight()
	{
		return ADMOB_ENABLE ? 50 : 0;
	}
}
