using System;

namespace form
{
	// 施設の表: the facility kinds (index = KentikuIndex) with their costs, shapes, modes, points and
	// effects, the plants of the growth plot and the popular spots. Kind 0 is no facility
	// (KentikuPointIndex 0 = none).
	public partial class GameForm
	{
		// 先生が入ると貯まる研究ポイント [kind][3], 利用した生徒の性格への効果 [kind][4], 定員
		private static int[][] KentikuKenkyu;
		private static int[][] KentikuSeikaku;
		private static int[] KentikuInMax;

		/// <summary>The facility tables, and a fresh school's state of them. Called by NewGamePara.</summary>
		private static void NewBuild()
		{
			//                                0   1       2     3       4           5           6           7         8         9         10      11      12          13        14
			KentikuName = Pad(new string[] { "", "通路", "木", "花壇", "1年教室", "2年教室", "3年教室", "職員室", "図書室", "音楽室", "部室", "校門", "学園菜園", "果樹園", "時計塔" }, "");
			KentikuFormX = Pad(new int[] { 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 });
			// 0 地面, 1 教室, 2 施設, 3 部屋 (人が所属する), 5 飾り, 6 校門, 7 収穫, 8 菜園
			KentikuMode = Pad(new int[] { 0, 0, 5, 5, 1, 1, 1, 3, 2, 2, 3, 6, 8, 7, 2 });
			// 1 通路, 6 校門, 10 菜園, 11 職員室, 70..72 教室, 80 部室
			KentikuPoint = Pad(new int[] { 0, 1, 20, 21, 70, 71, 72, 11, 30, 31, 80, 6, 10, 40, 41 });
			// >= 0: imgBill sheet; -1: road tile
			KentikuGraph = Pad(new int[] { 0, -1, 0, 0, 1, 1, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
			// 0 one cell, 1 two along x, 2 two along y, 3 two by two
			KentikuKatati = Pad(new int[] { 0, 0, 0, 0, 3, 3, 3, 3, 1, 2, 1, 1, 3, 3, 3 });
			KentikuHiyou = Pad(new int[] { 0, 1000, 20000, 30000, 300000, 300000, 300000, 400000, 250000, 280000, 200000, 100000, 80000, 150000, 8000000 });
			KentikuIzihi = Pad(new int[] { 0, 0, 0, 500, 10000, 10000, 10000, 20000, 8000, 9000, 5000, 0, 3000, 5000, 50000 });
			// how many may be built (-1 any number; the class rooms take SchoolClassMax)
			KentikuBillMax = Pad(new int[] { 0, -1, 30, 10, 1, 1, 1, 2, 3, 3, 4, 2, 4, 2, 1 });
			KentikuInMax = Pad(new int[] { 0, 0, 0, 0, 4, 4, 4, 4, 6, 6, 8, 0, 2, 2, 10 });
			// sprite size, its offset in the palette and its place in the sheet ([0] of a harvest kind: its crop icon)
			KentikuHX = Pad(new int[] { 0, 60, 60, 60, 120, 120, 120, 120, 90, 90, 90, 90, 120, 120, 120 });
			KentikuHY = Pad(new int[] { 0, 29, 60, 40, 90, 90, 90, 90, 70, 70, 70, 70, 60, 80, 120 });
			KentikuZX = Pad(new int[] { 0, 0, -2, -2, 28, 28, 28, 28, 13, 13, 13, 13, 28, 28, 28 });
			KentikuZY = Pad(new int[] { 0, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 });
			KentikuShort = Pad(new int[][] { new int[] { 0, 0 }, new int[] { 0, 29 }, new int[] { 0, 0 }, new int[] { 60, 0 }, new int[] { 0, 0 }, new int[] { 0, 90 },
				new int[] { 120, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 },
				new int[] { 3, 0 }, new int[] { 0, 0 } }, new int[2]);
			// growth target ([0] >= 1: a growing facility)
			KentikuSeichoMax = Pad(new int[][] { }, new int[1]);
			KentikuSeichoMax[12] = new int[] { 100 };
			KentikuSeichoMax[13] = new int[] { 200 };
			// visitors for levels 2..5 ([0] 0: no levels)
			KentikuLvUpRaikyaku = Pad(new int[][] { }, new int[4]);
			KentikuLvUpRaikyaku[8] = new int[] { 100, 300, 600, 1000 };
			KentikuLvUpRaikyaku[9] = new int[] { 100, 300, 600, 1000 };
			KentikuLvUpRaikyaku[14] = new int[] { 500, 1500, 3000, 5000 };
			KentikuKenkyu = Pad(new int[][] { }, new int[3]);
			KentikuKenkyu[8] = new int[] { 3, 0, 1 };
			KentikuKenkyu[9] = new int[] { 0, 3, 1 };
			KentikuKenkyu[14] = new int[] { 12, 12, 12 };
			KentikuSeikaku = Pad(new int[][] { }, new int[4]);
			KentikuSeikaku[2] = new int[] { 10, 0, 0, 0 };
			KentikuSeikaku[3] = new int[] { 10, 0, 0, 0 };
			KentikuSeikaku[8] = new int[] { 0, 20, 0, -10 };
			KentikuSeikaku[9] = new int[] { 20, 0, 10, 0 };
			KentikuSeikaku[14] = new int[] { 10, 10, 10, 10 };
			KentikuMemo = Pad(new string[] { "", "人が歩く道です", "緑が心をいやします", "花が心をいやします", "1年生の教室です", "2年生の教室です", "3年生の教室です",
				"先生たちの部屋です", "静かに本が読めます", "楽器の練習が出来ます", "部活動の拠点です", "人々が登下校に使います", "周囲の環境によって何かが育つ",
				"季節ごとに果物が実り|収穫して売ることが出来ます", "学園のシンボルです" }, "");
			KentikuPointIndex = new int[PointIdMax];
			for (int k = 1; k < KentikuMax; k++)
			{
				if (KentikuPoint[k] > 0)
				{
					KentikuPointIndex[KentikuPoint[k]] = k;
				}
			}

			// 菜園の植物
			PlantGraph = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
			PlantNedan = new int[] { 3000, 5000, 8000, 12000, 20000, 30000, 40000, 50000, 60000, 70000, 80000, 90000, 100000, 120000, 150000, 200000 };

			// 人気ｽﾎﾟｯﾄ: the facilities (point ids) that make it when they stand near each other
			SenmonName = Pad(new string[] { "読書の森", "音楽の花園", "実りの庭" }, SenmonMax, "");
			SenmonPoint = Pad(new int[] { 90, 91, 92 }, SenmonMax);
			SenmonKentikuP = Pad(new int[][] { new int[] { 30, 20, 0, 0 }, new int[] { 31, 21, 0, 0 }, new int[] { 10, 40, 0, 0 } }, SenmonMax, new int[4]);
			SenmonUpKenkyu = Pad(new int[][] { new int[] { 2, 0, 0 }, new int[] { 0, 2, 0 }, new int[] { 0, 0, 2 } }, SenmonMax, new int[3]);
			SenmonUpSeikaku = Pad(new int[][] { new int[] { 0, 10, 0, 0 }, new int[] { 10, 0, 0, 0 }, new int[] { 0, 0, 10, 10 } }, SenmonMax, new int[4]);

			// 新しい学校: everything but the club room (a research target) is on the palette, at level 1
			for (int k = 1; k < KentikuMax; k++)
			{
				if (KentikuPoint[k] > 0)
				{
					KentikuEnabled[k] = (KentikuPoint[k] == 80) ? 2 : 3;
				}
			}
			Array.Fill(KentikuLevel, 1);
			for (int i = 0; i < 3; i++)
			{
				PlantEnabled[i] = 2;
			}
			SchoolClassMax[0] = 1;
			SchoolClassMax[1] = 1;
			SchoolClassMax[2] = 1;
		}

		private static int[] Pad(int[] a)
		{
			return Pad(a, KentikuMax);
		}

		private static int[] Pad(int[] a, int n)
		{
			Array.Resize(ref a, n);
			return a;
		}

		private static string[] Pad(string[] a, string fill)
		{
			return Pad(a, KentikuMax, fill);
		}

		private static string[] Pad(string[] a, int n, string fill)
		{
			int m = a.Length;
			Array.Resize(ref a, n);
			Array.Fill(a, fill, m, n - m);
			return a;
		}

		private static int[][] Pad(int[][] a, int[] fill)
		{
			return Pad(a, KentikuMax, fill);
		}

		// rows past a's end get their own copy of fill
		private static int[][] Pad(int[][] a, int n, int[] fill)
		{
			int m = a.Length;
			Array.Resize(ref a, n);
			for (int i = m; i < n; i++)
			{
				a[i] = (int[])fill.Clone();
			}
			return a;
		}
	}
}
