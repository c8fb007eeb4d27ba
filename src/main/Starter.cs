namespace main
{
	/// <summary>
	/// Creates the app-wide scripts at start-up, before the first form.
	/// </summary>
	public static class Starter
	{
		public static void CreateGlobalScript()
		{
			// The forms read SurfaceManager.view_ in Init, so the surfaces come first.
			surface.SurfaceManager.Setup();
		}
	}
}
