// Stand-in for the analytics SDK bridge (outside code): counts the page views it is sent.
namespace analytics
{
	public static class AnalyticsTracker
	{
		public static int PageViews { get; private set; }

		public static void DispatchPageView()
		{
			PageViews++;
		}
	}
}
