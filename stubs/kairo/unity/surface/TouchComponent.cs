// Stand-in for the kairo framework's touch component (outside code): one registered touch area of a surface,
// with its id, value, painted position, rectangle and options.
namespace kairo.unity.surface
{
	public class TouchComponent
	{
		public int id;
		public int value;
		// Where the touched thing was painted (the rectangle's corner unless the view says otherwise).
		public int paintX;
		public int paintY;
		// Touch rectangle as registered, before the option's margins.
		public int x, y, w, h;
		public TouchOption option;

		public TouchComponent(int id, int value, int x, int y, int w, int h, TouchOption option)
		{
			this.id = id;
			this.value = value;
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
			this.option = option;
			paintX = x;
			paintY = y;
		}

		// id in the high 32 bits, value in the low 32 bits.
		public long GetKey()
		{
			return ((long)id << 32) | (uint)value;
		}

		public static int GetId(long key)
		{
			return (int)(key >> 32);
		}
	}
}
