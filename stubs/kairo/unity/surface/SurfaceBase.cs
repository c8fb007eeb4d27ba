// Stand-in for the kairo framework's drawing surface (outside code): a rectangle of the screen with a
// scale, that draws itself and takes the touches that fall inside it.
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public class SurfaceBase
	{
		private int x_;
		private int y_;
		private int width_;
		private int height_;
		private float scale_ = 100f;

		/// <summary>Scale in percent.</summary>
		public float GetScaleRatio()
		{
			return scale_;
		}

		public void SetScaleRatio(float scale)
		{
			scale_ = scale;
		}

		public int GetX()
		{
			return x_;
		}

		public int GetY()
		{
			return y_;
		}

		public void SetLocation(int x, int y)
		{
			x_ = x;
			y_ = y;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public void SetSize(int w, int h)
		{
			width_ = w;
			height_ = h;
		}

		public void SetHeight(int h)
		{
			height_ = h;
		}

		public bool Contains(int x, int y)
		{
			return x >= x_ && y >= y_ && x < x_ + width_ && y < y_ + height_;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual void DrawComponents(Graphics g)
		{
		}

		/// <summary>A touch inside this surface, in surface coordinates; false leaves it to the surfaces below.</summary>
		public virtual bool OnTouch(int type, int x, int y)
		{
			return false;
		}
	}
}
