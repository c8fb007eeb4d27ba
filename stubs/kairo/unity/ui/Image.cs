// Stand-in for the kairo framework's image (outside code): a blank placeholder of a given size;
// GetGraphics hands out a recording Graphics that draws into it.
namespace kairo.unity.ui
{
	public class Image
	{
		public enum Format { ARGB32 }

		public enum Filter { Point }

		public string Name;
		private int width_;
		private int height_;

		public Image(string name, int width, int height)
		{
			Name = name;
			width_ = width;
			height_ = height;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		// A new context each call, as the platform's getGraphics.
		public Graphics GetGraphics()
		{
			return new Graphics();
		}

		// Nothing to free: the image has no pixels.
		public void Dispose()
		{
		}
	}

	public class ImageLayout
	{
		public float width;
		public float height;
	}
}
