namespace form
{
	// 学園の一年の表: subjects, personality, careers, ceremonies, names, and the first residents
	// (the set-up's first student and the teacher candidates).
	public partial class GameForm
	{
		// 進路: DreamSyurui 0 就職, 1 進学, 2 only a family's trade; DreamNenpo 年収 in 万;
		// DreamNeed the five subjects' total that gives a pass rate of 60%
		public static int[] DreamNeed;

		// 行事: the ceremonies StartScene(1, index) runs, their scene (SceneMode), background
		// (resEvent_ picture) and point id (GyouziPointIndex[point] = index)
		public const int GyouziNyugaku = 0;
		public const int GyouziShigyo = 1;
		public const int GyouziSotugyo = 2;
		public const int GyouziShinro = 3;
		public static int[] GyouziScene = { 1, 2, 4, 11, 8, 9 };
		public static int[] GyouziGraph = { 2, 2, 3, 4, 5, 5 };
		private static readonly int[] GyouziPoint = { 1, 2, 4, 11, 13, 14 };

		// 名前
		private static readonly string[] SeiName = { "佐藤", "鈴木", "高橋", "田中", "伊藤", "渡辺", "山本", "中村", "小林", "加藤", "吉田", "山田" };
		private static readonly string[][] MeiName = {
			new string[] { "太郎", "健太", "翔太", "大輔", "拓也", "直樹", "亮", "誠" },
			new string[] { "花子", "美咲", "さくら", "陽子", "由美", "葵", "愛", "舞" } };
		private static readonly string[] FromName = { "元会社員", "元塾講師", "大学院卒", "元スポーツ選手", "元研究者", "新卒" };

		private const int TeacherBody = 16;		// teachers' bodies: 16..23 men, 24..31 women
		private const int CandidateMax = 12;	// teacher candidates kept in the records

		/// <summary>
		/// The tables of the school year and a fresh school's people: the parameters of resident 0 (the
		/// set-up's first student, whom NewSchool names and dresses) and the teacher candidates.
		/// Called by NewGamePara after NewSchool.
		/// </summary>
		private static void NewPeople()
		{
			KamokuName = new string[] { "国語", "数学", "英語", "理科", "社会" };
			// 頭脳 運動 人気 態度: ZyuminSeikakuLevel[z][0..3] of a student
			SeikakuName = new string[] { "頭脳", "運動", "人気", "態度" };
			DreamName = Pad(new string[] { "会社員", "大学進学", "公務員", "料理人", "スポーツ選手", "医者", "農家", "商店", "社長" }, DreamMax, "");
			DreamSyurui = Pad(new int[] { 0, 1, 0, 0, 0, 1, 2, 2, 2 }, DreamMax);
			DreamNenpo = Pad(new int[] { 400, 0, 500, 350, 1200, 1500, 300, 450, 2000 }, DreamMax);
			DreamHomeGraph = Pad(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, DreamMax);
			DreamNeed = Pad(new int[] { 150, 300, 250, 120, 100, 400, 0, 0, 0 }, DreamMax);
			// known from the start: 会社員, 大学進学, 公務員
			for (int d = 0; d < 3; d++)
			{
				DreamEnabled[d] = 2;
				DreamPoint[d] = 1;
			}
			GyouziName = new string[] { "入学式", "始業式", "卒業式", "進路発表", "留学出発", "留学帰還" };
			GyouziPointIndex = new int[PointIdMax];
			for (int i = 0; i < GyouziPoint.Length; i++)
			{
				GyouziPointIndex[GyouziPoint[i]] = i;
			}
			GyouziIndex = -1;
			ZyugyoIndex = -1;
			KadaiIndex = -1;
			YearEvent = 0;
			YearFrame = 0;

			// 入学希望者 ご近所 文化系 体育系 進学派 × 男子 女子
			SchoolNinki = new int[][] { new int[] { 12, 12 }, new int[] { 6, 8 }, new int[] { 8, 4 }, new int[] { 6, 6 } };

			ZyuminPara(0, 0, 0);
			HumanDream[0] = KnownDream();
			HumanObjec[0] = 0;
			ObjecEnabled[0] = 1;
			ObjecWX[0] = 16;
			ObjecWY[0] = 24;
			PutAtHome(0);
			for (int i = 0; i < CandidateMax; i++)
			{
				NewZyumin(1, Rndm(2), i % 4);
			}
		}
	}
}
