// Stand-in for the kairo framework's text box (outside code): wraps text to a width ("\n", "<br>" and tabs
// break lines), reveals it like a typewriter in real time and draws it line by line through Graphics.DrawString.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace kairo.unity.ui
{
	public class TextLayout
	{
		// Anchor bits of the static Draw: 2 centre, 4 right (as DrawString), 32 centre vertically in the box.
		private const int ANCHOR_HCENTER = 2;
		private const int ANCHOR_RIGHT = 4;
		private const int ANCHOR_VCENTER = 32;

		private string text_ = string.Empty;
		private float width_;
		private float height_;
		private int speed_;
		private int color_;
		private int lineSpace_;
		private bool flushed_;
		private Stopwatch clock_ = new Stopwatch();

		public void SetText(string text)
		{
			text_ = text;
			flushed_ = false;
			clock_.Restart();
		}

		public void SetSize(float w, float h)
		{
			width_ = w;
			height_ = h;
		}

		// Characters per minute; 0 shows the text at once.
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		// Shows the whole text at once.
		public void Flush()
		{
			flushed_ = true;
		}

		public void Draw(Graphics g, int x, int y)
		{
			List<string> lines = Wrap(g.GetFont(), text_, width_);
			if (!flushed_ && speed_ > 0) {
				// Cuts the lines after the characters revealed so far.
				long count = clock_.ElapsedMilliseconds * speed_ / 60000;
				for (int i = 0; i < lines.Count; i++) {
					if (count < lines[i].Length) {
						lines[i] = lines[i].Substring(0, (int)count);
						lines.RemoveRange(i + 1, lines.Count - i - 1);
						break;
					}
					count -= lines[i].Length;
				}
			}
			DrawLines(g, lines, x, y, width_, height_, color_, lineSpace_, 0);
		}

		public static void Draw(Graphics g, string text, int x, int y, int w, int h, int color, int lineSpace, int anchor)
		{
			DrawLines(g, Wrap(g.GetFont(), text, w), x, y, w, h, color, lineSpace, anchor);
		}

		private static void DrawLines(Graphics g, List<string> lines, int x, int y, float w, float h, int color, int lineSpace, int anchor)
		{
			int size = g.GetFont().GetSize();
			int step = size + lineSpace;
			int fit = Math.Max(1, (int)((h + lineSpace) / step));
			int n = Math.Min(lines.Count, fit);
			if ((anchor & ANCHOR_VCENTER) != 0) {
				y += (int)(h - (n * step - lineSpace)) / 2;
			}
			int back = g.GetColor();
			g.SetColor(color);
			for (int i = 0; i < n; i++) {
				if ((anchor & ANCHOR_HCENTER) != 0) {
					g.DrawString(lines[i], x + (int)w / 2, y + step * i, ANCHOR_HCENTER);
				} else if ((anchor & ANCHOR_RIGHT) != 0) {
					g.DrawString(lines[i], x + (int)w, y + step * i, ANCHOR_RIGHT);
				} else {
					g.DrawString(lines[i], x, y + step * i);
				}
			}
			g.SetColor(back);
		}

		private static List<string> Wrap(Font font, string text, float width)
		{
			List<string> lines = new List<string>();
			string[] parts = text.Replace("<br>", "\n").Replace('\t', '\n').Split('\n');
			foreach (string part in parts) {
				int start = 0;
				float w = 0;
				for (int i = 0; i < part.Length; i++) {
					float cw = font.StringWidthF(part.Substring(i, 1));
					if (i > start && w + cw > width) {
						lines.Add(part.Substring(start, i - start));
						start = i;
						w = 0;
					}
					w += cw;
				}
				lines.Add(part.Substring(start));
			}
			return lines;
		}
	}
}
