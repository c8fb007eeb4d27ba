// Stand-in for the kairo framework's math helpers (outside code).
namespace kairo.unity.math
{
	public static class KairoMath
	{
		// Whether the point lies inside the rectangle (right and bottom edges excluded).
		public static bool CheckHitPointRect(int px, int py, int rx, int ry, int rw, int rh)
		{
			return px >= rx && px < rx + rw && py >= ry && py < ry + rh;
		}
	}
}
