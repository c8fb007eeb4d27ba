using kfw.panel;
using kairo.unity.ui;

namespace panel
{
	/// <summary>
	/// Adapts kfw.panel.MainPanel. The constructors pass 14, or the given maxLength, as the third
	/// base argument, with 2 and null after it. The Show overrides only forward to the base.
	/// </summary>
	public class MainPanel : kfw.panel.MainPanel
	{
		public MainPanel() : base()
		{
		}
		
		public MainPanel(string label, string defaultText) : base (label, defaultText, 14, 2, null)
		{
		}


		public MainPanel(string label, string defaultText, int maxLength) : base (label, defaultText, maxLength, 2, null)
		{
		}

        public override string Show(Canvas canvas)
		{
			return base.Show(canvas);
		}
        public override void Show(Canvas canvas, OnFinishMethod onFinishMethod)
		{
			base.Show(canvas, onFinishMethod);
		}
	}
}
