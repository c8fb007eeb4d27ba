// Stand-in for the native web-view plug-in (outside code): keeps the view's state and the url it loaded.
namespace native
{
	public static class WebBoxPlugin
	{
		public static bool Created { get; private set; }
		public static string Url { get; private set; }
		public static int[] ViewRect { get; private set; }
		private static bool visible_;

		public static bool Create()
		{
			Created = true;
			return true;
		}

		public static void SetViewRect(int x, int y, int w, int h)
		{
			ViewRect = new int[] { x, y, w, h };
		}

		public static void LoadUrl(string url)
		{
			Url = url;
		}

		public static void Dispose()
		{
			Created = false;
			visible_ = false;
			Url = null;
		}

		public static bool Visible()
		{
			return visible_;
		}

		public static void SetVisible(bool visible)
		{
			visible_ = visible;
		}
	}
}
