// Stand-in for the kairo framework's platform message dialog (outside code): Show appends "title: text"
// to Dialog.Shown for the start program to print.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public class Dialog
	{
		public static List<string> Shown = new List<string>();

		private string title_;
		private string text_ = string.Empty;

		// type 0 (a plain message) is the only one used.
		public Dialog(int type, string title)
		{
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void Show()
		{
			Shown.Add(title_ + ": " + text_);
		}
	}
}
