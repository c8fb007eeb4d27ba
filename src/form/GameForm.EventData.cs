namespace form
{
	// イベントの表: the invitations, the sister schools, the help talks, the clear-point rates and the
	// event pictures.
	public partial class GameForm
	{
		private const int PanPoint = 42;			// the school event (ZyugyoPoint) whose day ends with the catch mini-game: 体育祭
		private const int SisterWeeks = 4;			// a stay abroad

		// AddEvent(6, n, 0): one-time help talks
		private static readonly string[] HelpKaiwa =
		{
			"", "",
			"転校生は学期の途中でもやって来ます。/転校生の実家が裕福だと、学園に寄付をしてくれることもあります。/教室や施設を増やして、転校生を迎える準備をしておきましょう。",
		};

		// 学校の規模 SchoolStar n → n + 1: students and popular spots needed (SchoolStar 1..6)
		private static readonly int[] StarSeito = { 0, 8, 20, 35, 50, 70 };
		private static readonly int[] StarSenmon = { 0, 0, 1, 3, 5, 8 };

		// ｸﾘｱﾎﾟｲﾝﾄ: points per unit of the tally's rows 1..12 (row 0 is the funds, a point per 10,000)
		private static readonly int[] ClearRate = { 0, 100, 1, 50, 100, 30, 100, 10, 200, 1, 100, 100, 300 };

		// 画像 (event.dat): the event pictures
		private const int PicYorokobi = 0, PicKyousitu = 2, PicKoumon = 3,
			PicNatsu = 5, PicFuyu = 6, PicPan = 7, PicSister = 12;

		/// <summary>The tables of the invitations (offers) and the sister schools.</summary>
		private static void NewEventTables()
		{
			// 招待状: where the student appears, the reward and the weeks away
			OfferName = new string[] { "テレビ番組", "雑誌の撮影", "ラジオ番組", "映画の撮影" };
			OfferHousyu = new int[] { 100000, 150000, 200000, 500000 };
			OfferYasumi = new int[] { 2, 2, 3, 4 };

			// 姉妹提携校: flag row and photo tile in the sister-school picture, stars, symbol figures
			SisterName = new string[] { "ﾛﾝﾄﾞﾝ校", "ﾊﾟﾘ学院", "ﾆｭｰﾖｰｸ高校", "ｼﾄﾞﾆｰ学園" };
			SisterMemo = new string[] { "歴史と伝統のある名門校|紅茶の時間が自慢です", "芸術の都の学院|美術の授業が盛んです",
				"大都会の大きな高校|スポーツが盛んです", "海辺の明るい学園|サーフィン部が有名です" };
			SisterFlag = new int[] { 0, 1, 2, -1 };
			SisterGraph = new int[] { 0, 1, 4, 5 };
			SisterStarMax = new int[] { 3, 3, 4, 5 };
			SisterSymHuman = new int[] { 0, -1, -2, -3 };
		}
	}
}
