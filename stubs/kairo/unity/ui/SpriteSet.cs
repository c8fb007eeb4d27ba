// Stand-in for the kairo framework's sprite set (outside code): FRAMES cells of FRAME_W x FRAME_H laid out in a row
// of the first image; Frame() advances an animation counter that is added to the frame drawn.
namespace kairo.unity.ui
{
	public class SpriteSet
	{
		private const int FRAME_W = 8;
		private const int FRAME_H = 16;

		public string Name;
		private int frames_;
		private int count_;

		public SpriteSet(string name, int frames)
		{
			Name = name;
			frames_ = frames;
		}

		// { source x, source y, draw offset x, draw offset y, width, height } of a frame; the part is unused
		// (one part a frame).
		public int[] GetSprite(int frame, int part)
		{
			int f = frames_ > 0 ? (frame + count_) % frames_ : 0;
			return new int[] { f * FRAME_W, 0, 0, 0, FRAME_W, FRAME_H };
		}

		// arg: -1 at every call site; unused.
		public void DrawFrame(Graphics g, float x, float y, Image[] images, int frame, int arg)
		{
			int[] s = GetSprite(frame, 0);
			g.DrawImage(images[0], (int)x + s[2], (int)y + s[3], s[0], s[1], s[4], s[5]);
		}

		public void Frame()
		{
			count_++;
		}
	}
}
