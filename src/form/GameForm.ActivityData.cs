namespace form
{
	// 表: research requests, items, clubs, course challenges and the lessons/events (Zyugyo), with a
	// fresh school's state of them. Research points come in three kinds (KenkyuString).
	public partial class GameForm
	{
		// 研究の費用 [kind]: points of kinds 0..2, [3] unused, [4] money (KenkyuCost's kinds)
		private static int[][] KentikuKenkyuHiyou;
		private static int[][] BukatuKenkyuHiyou;
		// 課題の学科が試す科目
		private static int[] KadaiKamoku;
		// 大会の遠征: the club away (0 none), the week (TimeDay) it comes back (-1: back, its result to
		// tell) and its place
		public static int BukatuEnsei;
		public static int BukatuEnseiEnd;
		public static int BukatuEnseiRank;

		/// <summary>The activity tables, and a fresh school's state of them. Called by NewGamePara after NewBuild (the club room's index).</summary>
		private static void NewActivity()
		{
			KenkyuString = new string[] { "学問", "芸術", "体育" };

			// 生徒会への要望: the club room (a facility at KentikuEnabled 2) and the clubs at BukatuEnabled 2
			KentikuKenkyuHiyou = New2(KentikuMax, 5);
			KentikuKenkyuHiyou[KentikuPointIndex[80]] = new int[] { 0, 0, 0, 0, 200000 };

			// 部活 (0: no club)
			BukatuName = new string[] { "帰宅部", "野球部", "吹奏楽部", "美術部", "サッカー部" };
			BukatuIcon = new int[] { 0, 1, 2, 3, 4 };
			BukatuHiyou = new int[] { 0, 300000, 200000, 150000, 300000 };
			BukatuKikan = new int[] { 0, 2, 1, 1, 2 };
			BukatuKenkyuHiyou = new int[][] { new int[5], new int[] { 20, 0, 30, 0, 100000 }, new int[] { 10, 30, 0, 0, 100000 },
				new int[] { 0, 40, 0, 0, 80000 }, new int[] { 0, 0, 50, 0, 120000 } };
			BukatuEnabled[1] = 2;
			BukatuEnabled[2] = 2;
			BukatuEnsei = 0;
			BukatuEnseiEnd = 0;
			BukatuEnseiRank = 0;

			// アイテム: ItemPoint is the kind of effect (0 学力, 1 ファイアー, 2 進路指導, 3 告白, 4 入部)
			ItemName = new string[] { "参考書", "栄養ドリンク", "ラブレター", "入部届", "進路の手引き" };
			ItemMemo = new string[] { "全教科の学力が|少し上がります", "しばらくの間|やる気に燃えます", "好きな人に|告白します", "好きな部活に|入部します", "希望進路を|指導します" };
			ItemPoint = new int[] { 0, 1, 3, 4, 2 };
			ItemStar = new int[] { 3, 3, 3, 3, 3 };
			ItemKenkyu = new int[][] { new int[] { 20, 0, 0 }, new int[] { 0, 0, 20 }, new int[] { 0, 20, 10 }, new int[] { 5, 5, 5 }, new int[] { 15, 5, 0 } };

			// 学科の課題: [k][0] the course, [k][1..5] its challenges; KadaiUpGessya [k][0] the fee at level 1,
			// [k][2..5] the tuition raise a level brings
			KadaiName = new string[][] {
				new string[] { "普通科", "漢字検定", "英語検定", "全国模試", "難関大学模試", "" },
				new string[] { "理数科", "計算コンテスト", "理科研究発表", "数学オリンピック", "国際科学賞", "" },
				new string[] { "国際科", "英語スピーチ", "海外交流会", "国際弁論大会", "国連模擬会議", "" } };
			KadaiLevelMax = new int[] { 5, 5, 5 };
			KadaiUpGessya = new int[][] { new int[] { 100000, 0, 1000, 2000, 3000, 5000 },
				new int[] { 150000, 0, 1500, 2500, 4000, 6000 }, new int[] { 120000, 0, 1200, 2200, 3500, 5500 } };
			KadaiSippaiIndex = new int[] { 0, 0, 1 };
			KadaiKamoku = new int[] { 0, 1, 2 };
			for (int k = 0; k < KadaiMax; k++)
			{
				KadaiLevelNow[k] = 1;
			}
			KadaiEnabled[0] = 2;
			KadaiEnabled[1] = 2;

			// 授業 (ZyugyoSyurui 0: the special classes) and the school events of each season (1 + GakuenSeason)
			ZyugyoName = new string[] { "自習指導", "集中講義", "特別講師の授業", "勉強合宿", "新入生歓迎会", "夏祭り", "体育祭", "クリスマス会" };
			ZyugyoMemo = new string[] { "全教科を少しずつ|教えます", "二教科を集中して|教えます", "専門の講師が|三教科を教えます", "全教科を|みっちり教えます",
				"新入生を|歓迎します", "夏の夜に|屋台を出します", "全校で|競い合います", "冬の夜を|楽しみます" };
			ZyugyoSyurui = new int[] { 0, 0, 0, 0, 1, 2, 3, 4 };
			ZyugyoRank = new int[] { 0, 0, 1, 2, 0, 0, 0, 0 };
			ZyugyoPoint = new int[] { 0, 0, 0, 0, 40, 41, 42, 43 };
			ZyugyoHiyou = new int[] { 0, 0, 0, 0, 50000, 100000, 80000, 120000 };
			ZyugyoAction = new int[] { 0, 0, 1, 1, 1, 1, 1, 1 };
			ZyugyoKigae = new int[8];
			ZyugyoKenkyuIndex = new int[] { 0, 0, 1, 2, 0, 0, 0, 0 };
			ZyugyoKenkyuPoint = new int[] { 10, 20, 30, 60, 0, 0, 0, 0 };
			ZyugyoKamokuUp = new int[][] { new int[] { 2, 2, 2, 2, 2 }, new int[] { 0, 5, 5, 0, 0 }, new int[] { 4, 0, 4, 0, 4 },
				new int[] { 5, 5, 5, 5, 5 }, new int[5], new int[5], new int[5], new int[5] };
			ZyugyoKamokuMax = new int[][] { new int[] { 60, 60, 60, 60, 60 }, new int[5], new int[5], new int[5],
				new int[5], new int[5], new int[5], new int[5] };
			for (int z = 0; z < ZyugyoMax; z++)
			{
				ZyugyoEnabled[z] = 2;
			}

			// 移動ｱｲﾃﾑ (SchoolCar 1..6; 0 unused) and 実技教材 (SchoolAction), the latter got at a school event's end
			CarName = new string[] { "", "自転車", "ﾊﾞｲｸ", "自動車", "ﾊﾞｽ", "船", "ﾍﾘｺﾌﾟﾀｰ" };
			ActionName = new string[] { "釣り", "写生", "天体観測" };
		}
	}
}
