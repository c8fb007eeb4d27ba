// Stand-in for the kairo framework's drawing context (outside code). Nothing is rasterised: every
// string, image and shape is recorded, translated by the origin, for the start program to print.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public class Graphics
	{
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int BASELINE = 64;

		private static int lineSpace_ = 0;
		private static bool autoTextLayout_;
		private static float imageExpand_;

		/// <summary>One recorded drawing: Kind is "string", "image", "rect", "line" or "box".</summary>
		public class Item
		{
			public string Kind;
			public string Text;
			public int X;
			public int Y;
			public int W;
			public int H;
			public int Color;
		}

		public readonly List<Item> Items = new List<Item>();

		private int color_;
		private int originX_;
		private int originY_;
		private Font font_ = new Font();
		private Matrix matrix_;
		private bool linearFilter_;
		private int renderMode_;
		private int[] clip_;

		public Graphics()
		{
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		public static void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public static void SetAutoTextLayout(bool on)
		{
			autoTextLayout_ = on;
		}

		public static void SetImageExpand(float expand)
		{
			imageExpand_ = expand;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public int GetColor()
		{
			return color_;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(Font font)
		{
			return font ?? font_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public void SetClip(int x, int y, int w, int h)
		{
			clip_ = new int[] { x + originX_, y + originY_, w, h };
		}

		public void SetClip(float x, float y, float w, float h)
		{
			SetClip((int)x, (int)y, (int)w, (int)h);
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		// Strings: "\n" starts a new line; anchor HCENTER centres on x, RIGHT ends at x.

		public void DrawString(string text, int x, int y)
		{
			DrawString(text, x, y, 0);
		}

		public void DrawString(string text, float x, float y)
		{
			DrawString(text, (int)x, (int)y, 0);
		}

		public void DrawString(string text, float x, float y, int anchor)
		{
			DrawString(text, (int)x, (int)y, anchor);
		}

		public void DrawString(long value, int x, int y, int anchor)
		{
			DrawString(value.ToString(), x, y, anchor);
		}

		public void DrawString(string text, int x, int y, int anchor)
		{
			DrawText(font_, text, x, y, anchor);
		}

		public void DrawString(TextFormat format, string text, int x, int y)
		{
			DrawString(format, text, x, y, 0);
		}

		public void DrawString(TextFormat format, string text, float x, float y)
		{
			DrawString(format, text, (int)x, (int)y, 0);
		}

		public void DrawString(TextFormat format, string text, int x, int y, int anchor)
		{
			Font font = font_;
			if (format.Size > 0)
			{
				font = new Font();
				font.SetSize(format.Size, false);
			}
			DrawText(font, text, x + format.OffsetX, y + format.OffsetY, anchor);
		}

		private void DrawText(Font font, string text, int x, int y, int anchor)
		{
			if (text == null)
			{
				return;
			}
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				int w = font.StringWidth(lines[i]);
				int left = x;
				if ((anchor & HCENTER) != 0)
				{
					left = x - w / 2;
				}
				else if ((anchor & RIGHT) != 0)
				{
					left = x - w;
				}
				Record("string", lines[i], left, y + i * (font.GetSize() + lineSpace_), w, font.GetSize());
			}
		}

		// Images and shapes.

		public void DrawImage(Image image, int dx, int dy, int sx, int sy, int w, int h)
		{
			if (image != null)
			{
				Record("image", image.Name + " " + sx + "," + sy, dx, dy, w, h);
			}
		}

		public void DrawScaledImage(Image image, int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh)
		{
			if (image != null)
			{
				Record("image", image.Name + " " + sx + "," + sy, dx, dy, dw, dh);
			}
		}

		public void DrawScaledImage(Image image, float dx, float dy, float dw, float dh, int sx, int sy, int sw, int sh)
		{
			DrawScaledImage(image, (int)dx, (int)dy, (int)dw, (int)dh, sx, sy, sw, sh);
		}

		public void FillRect(int x, int y, int w, int h)
		{
			Record("rect", null, x, y, w, h);
		}

		public void FillRect(float x, float y, float w, float h)
		{
			FillRect((int)x, (int)y, (int)w, (int)h);
		}

		public void DrawRect(int x, int y, int w, int h)
		{
			Record("box", null, x, y, w, h);
		}

		public void DrawLine(int x1, int y1, int x2, int y2, int width)
		{
			Record("line", null, x1, y1, x2 - x1, y2 - y1);
		}

		public void SetRenderMode(int mode, int alpha, int alpha2)
		{
			renderMode_ = mode;
		}

		public Matrix GetMatrix(Matrix matrix)
		{
			return matrix_;
		}

		public void SetMatrix(Matrix matrix)
		{
			matrix_ = matrix;
		}

		public bool IsLinearFilter()
		{
			return linearFilter_;
		}

		public void LinearFilter(bool on)
		{
			linearFilter_ = on;
		}

		private void Record(string kind, string text, int x, int y, int w, int h)
		{
			Items.Add(new Item { Kind = kind, Text = text, X = x + originX_, Y = y + originY_, W = w, H = h, Color = color_ });
		}
	}
}
