// Stand-in for the kairo framework's cached off-screen picture (outside code): the picture is painted once,
// when first asked for, into a blank Image sized by the layout handler.
using kairo.unity.ui;

namespace kairo.unity.graphics
{
	public delegate void PaintHandler(Graphics g);

	public delegate ImageLayout LayoutHandler();

	public class Offscreen
	{
		private PaintHandler paint_;
		private LayoutHandler layout_;
		private Image image_;
		private bool painted_;

		// The second argument (always null) and the flags (always 0) change nothing here.
		public static Offscreen CreateOffscreen(PaintHandler paint, object unused, LayoutHandler layout, int flags)
		{
			Offscreen o = new Offscreen();
			o.paint_ = paint;
			o.layout_ = layout;
			return o;
		}

		// True when the laid-out picture has no area, so nothing can be painted.
		public bool IsEmpty {
			get { return Image == null; }
		}

		public Image Image {
			get {
				if (!painted_) {
					painted_ = true;
					ImageLayout l = layout_();
					int w = (int)System.Math.Ceiling(l.width);
					int h = (int)System.Math.Ceiling(l.height);
					if (w > 0 && h > 0) {
						image_ = new Image("offscreen", w, h);
						paint_(image_.GetGraphics());
					}
				}
				return image_;
			}
		}
	}
}
