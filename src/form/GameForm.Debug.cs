using kairo.unity.util;

namespace form
{
	// デバッグ
	public partial class GameForm
	{
		// body sprites (the person preview, ModeForm 98): 0-7 the boys' uniforms, 8-15 the girls', then
		// the teachers' and special figures
		public static int[] BodySeibetu = BodyTable(0, 1, 2);
		public static int[] BodySyurui = BodyTable(0, 0, 1);

		// balloon names for the balloon preview of the debug window (FukiMax entries; 0-9, the parameter
		// balloons, and the unnamed ones stay null)
		public static string[] FukiText = FukiTable();

		private static string[] FukiTable()
		{
			string[] t = new string[150];
			t[13] = "がんばる";
			t[24] = "なんでもする";
			t[47] = "食べる";
			t[48] = "いただきます";
			t[59] = "ガッツ";
			t[82] = "かわいい";
			t[83] = "ときめく";
			t[91] = "ファイアー";
			t[96] = "おなかすいた";
			t[103] = "楽しい";
			return t;
		}

		private static int[] BodyTable(int boys, int girls, int others)
		{
			int[] t = new int[48];		// body.dat's sprites
			for (int i = 0; i < t.Length; i++)
			{
				t[i] = (i < 8) ? boys : (i < 16) ? girls : others;
			}
			return t;
		}

		/// <summary>A debug line on the log (shown while Config.PRINT is on).</summary>
		public static void Print(string s)
		{
			Log.Info(s);
		}

		/// <summary>
		/// The walls round cell (x, y): for the cells above, right, below and left of it, 1 where the
		/// ground there has another height (MapTakasa), else 0.
		/// </summary>
		public static int[] SerchWall(int x, int y)
		{
			int[][] side = { new int[] { 0, -1 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { -1, 0 } };
			int[] wall = new int[4];
			for (int i = 0; i < 4; i++)
			{
				wall[i] = (MapTakasa[x + side[i][0]][y + side[i][1]] != MapTakasa[x][y]) ? 1 : 0;
			}
			return wall;
		}
	}
}
