/*
 * Static drawing helpers for the screens. DrawWindow and DrawBox pass their arguments unchanged to
 * the AppData singleton, so SubForm code can call them through GameForm without holding that
 * object.
 */
using System;
using kairo.unity.ui;

namespace form
{
	// Drawing helpers of the screens: parameter balloons, windows and boxes.
	public partial class GameForm
	{
		// マップ・画面

		public static void DrawFukiParam(Graphics g, int x, int y, int a, int b) { throw new NotImplementedException(); }
		public static void DrawFukiSeisyun(Graphics g, int x, int y, int a) { throw new NotImplementedException(); }
		public static void DrawWindow(Graphics g, int w, int h, int style, string title) { main.AppData.GetInstance().DrawWindow(g, w, h, style, title); }
		public static void DrawBox(Graphics g, int x1, int y1, int x2, int y2) { main.AppData.GetInstance().DrawBox(g, x1, y1, x2, y2); }
	}
}
