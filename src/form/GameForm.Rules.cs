using System;
using kairo.unity.ui;

namespace form
{
	// The game rules, grouped by the issue that fills them.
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
		public static int TakasaY(int human) { throw new NotImplementedException(MapIssue); }

		public static void DrawHuman2(Graphics g, int x, int y, int face, int body, int pose, int a) { throw new NotImplementedException(MapIssue); }
		public static void DrawFukiParam(Graphics g, int x, int y, int a, int b) { throw new NotImplementedException(MapIssue); }
		public static void DrawFukiSeisyun(Graphics g, int x, int y, int a) { throw new NotImplementedException(MapIssue); }
		public static void DrawWindow(Graphics g, int w, int h, int style, string title) { main.AppData.GetInstance().DrawWindow(g, w, h, style, title); }
		public static void DrawBox(Graphics g, int x1, int y1, int x2, int y2) { main.AppData.GetInstance().DrawBox(g, x1, y1, x2, y2); }
		public static void DrawScrollBarY(Graphics g, int x, int y, int h, int a, int pos, int max) { throw new NotImplementedException(MapIssue); }
		public static void DrawMoneyImage(Graphics g, int x, int y, int value, int a, int b) { throw new NotImplementedException(MapIssue); }

		// 一覧・人物・学園情報
		public static void CheckSchool() { throw new NotImplementedException(ListIssue); }
		public static int[] CallSchoolHumanList(int sortMode) { throw new NotImplementedException(ListIssue); }
		public static int CallBillSeisyun(int bill) { throw new NotImplementedException(ListIssue); }
		public static int SeisyunOK(int kentiku) { throw new NotImplementedException(ListIssue); }
		public static int CallKamokuNow(int zyumin, int subject) { throw new NotImplementedException(ListIssue); }
		public static int CallKamokuMax(int zyumin, int subject) { throw new NotImplementedException(ListIssue); }
		public static int ZyuminParaNow2(int zyumin, int param) { throw new NotImplementedException(ListIssue); }
		public static string ZyuminTaido(int zyumin) { throw new NotImplementedException(ListIssue); }
		public static string Seibetu(int zyumin) { throw new NotImplementedException(ListIssue); }
		public static string JClass(int classCode) { throw new NotImplementedException(ListIssue); }
		public static void AddTargetBox(string text) { throw new NotImplementedException(ListIssue); }

		// 学園の一年
		public static int SchoolGessya(int kind) { throw new NotImplementedException(YearIssue); }
		public static void CallNinkiUp(int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, int a10, int a11, int a12, int a13, int a14, int a15, int a16) { throw new NotImplementedException(YearIssue); }
		public static void DelHuman(int human) { throw new NotImplementedException(YearIssue); }
		public static void CallEndPointUp() { throw new NotImplementedException(YearIssue); }
		public static void CallSikenNext() { throw new NotImplementedException(YearIssue); }
		public static int CallHuamnDreamPer(int human, int dream, int mode) { throw new NotImplementedException(YearIssue); }
		public static void DrawGariben(Graphics g, int x, int y, int frame) { throw new NotImplementedException(YearIssue); }
		public static void StartScene(int kind, int index) { throw new NotImplementedException(YearIssue); }
		public static void SetSceneStringMemo(string s) { throw new NotImplementedException(YearIssue); }
		public static string GetSceneStringMemo() { throw new NotImplementedException(YearIssue); }
		public static int Atan2(int x1, int y1, int x2, int y2) { throw new NotImplementedException(YearIssue); }
		public static int Distan(int x1, int y1, int x2, int y2) { throw new NotImplementedException(YearIssue); }

		// イベント・会話
		public static void AddEvent(int a, int b, int c) { throw new NotImplementedException(EventIssue); }
		public static void DrawEvent(Graphics g, int x, int y, int graphic) { throw new NotImplementedException(EventIssue); }
		public static void DrawFuki2(Graphics g, int x, int y, int fuki) { throw new NotImplementedException(EventIssue); }
		public static void CallGoSister() { throw new NotImplementedException(EventIssue); }
		public static void BackToHome(int human) { throw new NotImplementedException(EventIssue); }
		public static void HiScoreSave() { throw new NotImplementedException(EventIssue); }

		// 研究・アイテム・告白・部活・課題・特別授業
		public static string KenkyuName(int mode, int index) { throw new NotImplementedException(ActivityIssue); }
		public static int KenkyuCost(int mode, int index, int kind) { throw new NotImplementedException(ActivityIssue); }
		public static int ItemCost(int item, int kind) { throw new NotImplementedException(ActivityIssue); }
		public static void CallKokuhaku(int human1, int human2) { throw new NotImplementedException(ActivityIssue); }
		public static int CallHuamnKadaiPer(int human, int kadai) { throw new NotImplementedException(ActivityIssue); }
		public static void CallHumanFireOn(int human, int turns, int x) { throw new NotImplementedException(ActivityIssue); }
		public static void CallHumanFireUse(int human, int amount) { throw new NotImplementedException(ActivityIssue); }
		public static void CommonClass() { throw new NotImplementedException(ActivityIssue); }

		// システム
	}
}
