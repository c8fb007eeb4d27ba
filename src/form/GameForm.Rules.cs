using System;
using kairo.unity.ui;

namespace form
{
	// Drawing helpers of the screens: parameter balloons, windows and boxes.
	public partial class GameForm
	{
		private const string MapIssue = "Title, new game and the school map; save and continue";
		private const string BuildIssue = "Building: the build palette, placing facilities on the map, facility screens";
		private const string ListIssue = "Lists, people and school information";
		private const string YearIssue = "The school year: calendar, money, students and teachers, ceremonies, exams, popularity";
		private const string EventIssue = "Events and dialogues: talks, event pictures, transfer students, school events, study abroad, mini-game, rank-up, the end";
		private const string ActivityIssue = "Activities: research, items, confession, clubs, challenges, special classes";
		private const string SystemIssue = "System menu, settings, sound, currency and language";

		// マップ・画面

		public static void DrawFukiParam(Graphics g, int x, int y, int a, int b) { throw new NotImplementedException(MapIssue); }
		public static void DrawFukiSeisyun(Graphics g, int x, int y, int a) { throw new NotImplementedException(MapIssue); }
		public static void DrawWindow(Graphics g, int w, int h, int style, string title) { main.AppData.GetInstance().DrawWindow(g, w, h, style, title); }
		public static void DrawBox(Graphics g, int x1, int y1, int x2, int y2) { main.AppData.GetInstance().DrawBox(g, x1, y1, x2, y2); }
	}
}
