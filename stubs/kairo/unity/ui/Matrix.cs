// Stand-in for the kairo framework's drawing matrix (outside code): a 2D affine transform,
// x' = a*x + c*y + tx, y' = b*x + d*y + ty; Post* operations apply after the current transform.
namespace kairo.unity.ui
{
	public class Matrix
	{
		public float a = 1, b, c, d = 1, tx, ty;

		public void PostTranslate(float dx, float dy)
		{
			tx += dx;
			ty += dy;
		}

		// Scales about the pivot (px, py).
		public void PostScale(float sx, float sy, float px, float py)
		{
			a *= sx;
			c *= sx;
			tx = (tx - px) * sx + px;
			b *= sy;
			d *= sy;
			ty = (ty - py) * sy + py;
		}

		public void Map(float x, float y, out float mx, out float my)
		{
			mx = a * x + c * y + tx;
			my = b * x + d * y + ty;
		}
	}
}
