// Stand-in for the kfw text-entry panel (outside code): the answers come from MainPanel.Answers, which the start
// program's `text:` steps fill; with none queued the panel returns its default text.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kfw.panel
{
	public delegate void OnFinishMethod(string text);

	public class MainPanel
	{
		public static Queue<string> Answers = new Queue<string>();

		private string label_;
		private string defaultText_;
		private int maxLength_;

		public MainPanel() : this(string.Empty, string.Empty, 0, 0, null)
		{
		}

		// mode (input kind) and the last argument (always null) change nothing here; maxLength 0 = no limit.
		public MainPanel(string label, string defaultText, int maxLength, int mode, object unused)
		{
			label_ = label;
			defaultText_ = defaultText;
			maxLength_ = maxLength;
		}

		public virtual string Show(Canvas canvas)
		{
			string text = Answers.Count > 0 ? Answers.Dequeue() : defaultText_;
			if (maxLength_ > 0 && text.Length > maxLength_) {
				text = text.Substring(0, maxLength_);
			}
			return text;
		}

		public virtual void Show(Canvas canvas, OnFinishMethod onFinishMethod)
		{
			onFinishMethod(Show(canvas));
		}
	}
}
