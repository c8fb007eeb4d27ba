// Stand-in for the kairo framework's touch event (outside code): what the game view hands the top form.
namespace kairo.unity.surface
{
	public class TouchEvent
	{
		public TouchComponent component;
		// 0 press, 1 release, 5 tap, 8 move (SubForm.MenuAndTouch.cs also treats 2 like a release).
		public int type;
		public int x;
		public int y;
		// Movement since the previous event.
		public float dx;
		public float dy;

		public TouchEvent(TouchComponent component, int type, int x, int y, float dx, float dy)
		{
			this.component = component;
			this.type = type;
			this.x = x;
			this.y = y;
			this.dx = dx;
			this.dy = dy;
		}
	}
}
