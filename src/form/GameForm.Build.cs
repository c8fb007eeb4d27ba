using System;
using System.Collections.Generic;
using kairo.unity.ui;

namespace form
{
	/// <summary>
	/// 建築: placing a facility on the map (PointerMode 1, kind KentikuPointIndex[PointerIndex]), the
	/// buildings drawn over the map, ok on a building opening its screen (11), the books (Calcu),
	/// and the facility helpers the screens call. A building stands on its first cell (BillPointX/Y)
	/// and the cells its shape (KentikuKatati) takes along x and y from there; its cells have
	/// MapIndex 3 and, in MapData, the overview's colour of its kind (BillChip).
	/// </summary>
	public partial class GameForm
	{
		/// <summary>
		/// Map keys for building, called by the map form each frame. Placing: the arrows move the
		/// pointer a cell, ok builds there, back returns to the palette. Free pointer: ok on a
		/// building opens its screen.
		/// </summary>
		public void UpdateBuild()
		{
			int[] c = PointerCell();
			PointX = c[0];
			PointY = c[1];
			if (PointerMode == 0)
			{
				if (ModeMenu == 0 && ModeForm == 0 && canvas_.CheckKeyPulse(1048576))
				{
					OpenBill(c[0], c[1]);
				}
				return;
			}
			if (PointerMode != 1)
			{
				return;
			}
			int x = c[0] + (canvas_.CheckKeyRepeat(262144) ? 1 : 0) - (canvas_.CheckKeyRepeat(65536) ? 1 : 0);
			int y = c[1] + (canvas_.CheckKeyRepeat(524288) ? 1 : 0) - (canvas_.CheckKeyRepeat(131072) ? 1 : 0);
			if (x != c[0] || y != c[1])
			{
				x = Math.Clamp(x, 0, MapMaxX - 1);
				y = Math.Clamp(y, 0, MapMaxY - 1);
				PointerX = (x - y) * 30 + 30;
				PointerY = (x + y) * 15 + 15;
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				Build(KentikuPointIndex[PointerIndex], x, y);
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				PointerMode = 0;
				MenuTime[1] = 0;
				ModeForm = 1;
				KeyTime = -999;
			}
		}

		/// <summary>The map cell under the pointer (ground level).</summary>
		private static int[] PointerCell()
		{
			int a = PointerX - 30;
			int b = PointerY * 2;
			return new int[] { (int)Math.Floor((a + b) / 60.0), (int)Math.Floor((b - a) / 60.0) };
		}

		// cells the shape takes along x and along y
		private static int KatatiW(int k)
		{
			return (KentikuKatati[k] == 1 || KentikuKatati[k] == 3) ? 2 : 1;
		}

		private static int KatatiH(int k)
		{
			return (KentikuKatati[k] >= 2) ? 2 : 1;
		}

		/// <summary>The overview's colour (ChipColor index) of a building of kind k: 3 facility, 4 class room, 5 greenery, 6 gate.</summary>
		private static int BillChip(int k)
		{
			return KentikuMode[k] == 1 ? 4 : KentikuMode[k] == 5 ? 5 : KentikuMode[k] == 6 ? 6 : 3;
		}

		/// <summary>Why kind k cannot be built with its first cell at (x, y), or null when it can.</summary>
		private static string BuildRefusal(int k, int x, int y)
		{
			int p = KentikuPoint[k];
			int max = (KentikuMode[k] == 1) ? SchoolClassMax[p - 70] : KentikuBillMax[k];
			if ((max >= 0 && KaishaPListMax[p] >= max) || (KentikuGraph[k] >= 0 && Array.IndexOf(BillEnabled, 0) < 0))
			{
				return "これ以上建てられません";
			}
			if (x < 0 || y < 0 || x + KatatiW(k) > MapMaxX || y + KatatiH(k) > MapMaxY)
			{
				return "そこには建てられません";
			}
			for (int i = x; i < x + KatatiW(k); i++)
			{
				for (int j = y; j < y + KatatiH(k); j++)
				{
					if (MapIndex[i][j] != 0)
					{
						return "そこには建てられません";
					}
					if (MapTakasa[i][j] != MapTakasa[x][y])
					{
						return "平らな場所を選んでください";
					}
				}
			}
			if (Shikin < KentikuHiyou[k])
			{
				return "お金が足りません!!";
			}
			return null;
		}

		/// <summary>
		/// Builds kind k with its first cell at (x, y): pays its cost, lays it on the map and, unless
		/// it is a ground tile (KentikuGraph &lt; 0, a road), takes a building record. Otherwise a
		/// message says why and nothing changes.
		/// </summary>
		public static void Build(int k, int x, int y)
		{
			string refusal = BuildRefusal(k, x, y);
			if (refusal != null)
			{
				AddMessage(0, 0, LT(refusal));
				return;
			}
			int p = KentikuPoint[k];
			Calcu(-KentikuHiyou[k], 3);
			KaishaPListMax[p]++;
			KentikuPointMax[p]++;
			MapDrawFlag = 0;
			if (KentikuGraph[k] < 0)
			{
				MapIndex[x][y] = 1;
				MapData[x][y] = 1;
				AddMessage(0, 0, LT("<0>を敷きました", LT(KentikuName[k])));
				return;
			}
			int bill = Array.IndexOf(BillEnabled, 0);
			BillEnabled[bill] = 1;
			BillKentiku[bill] = k;
			BillPointX[bill] = x;
			BillPointY[bill] = y;
			BillClass[bill] = (KentikuMode[k] == 1) ? (p - 70) * 10 + KaishaPListMax[p] : 0;
			BillBukatu[bill] = -1;
			BillInMax[bill] = KentikuInMax[k];
			BillInNow[bill] = 0;
			BillHuman[bill] = Fill(KentikuInMax[k], -1);
			BillGoBack[bill] = new int[2];
			BillRaikyaku[bill] = 0;
			BillSeichoMax[bill] = KentikuSeichoMax[k][0];
			BillSeichoNow[bill] = 0;
			Array.Clear(BillSenmon[bill]);
			Array.Fill(BillPlantKakoIndex[bill], -1);
			Array.Clear(BillPlantKakoNedan[bill]);
			BillPlantMost[bill] = 0;
			BillPlantNedan[bill] = 0;
			BillPlantTime[bill] = 0;
			if (KentikuMode[k] == 6 && GakuenBillKoumon < 0)
			{
				GakuenBillKoumon = bill;
			}
			for (int i = x; i < x + KatatiW(k); i++)
			{
				for (int j = y; j < y + KatatiH(k); j++)
				{
					MapIndex[i][j] = 3;
					MapData[i][j] = BillChip(k);
				}
			}
			AddMessage(0, 0, LT("<0>を建てました", LT(KentikuName[k])));
			CheckSenmon(bill);
		}

		/// <summary>人気ｽﾎﾟｯﾄ: a spot forms when all its facilities stand within 4 cells of the new building.</summary>
		private static void CheckSenmon(int bill)
		{
			int p = KentikuPoint[BillKentiku[bill]];
			for (int s = 0; s < SenmonMax; s++)
			{
				if (Array.IndexOf(SenmonKentikuP[s], p) < 0)
				{
					continue;
				}
				List<int> spot = new List<int> { bill };
				foreach (int q in SenmonKentikuP[s])
				{
					if (q == 0 || q == p)
					{
						continue;
					}
					int near = NearBill(bill, q);
					if (near < 0)
					{
						spot = null;
						break;
					}
					spot.Add(near);
				}
				if (spot == null)
				{
					continue;
				}
				foreach (int b in spot)
				{
					BillSenmon[b][s] = 1;
				}
				SenmonEnabled[s] = 1;
				SenmonPointList[SenmonPoint[s]]++;
				SchoolSenmonMax++;
				AddMessage(0, 0, LT("人気ｽﾎﾟｯﾄ『<0>』が誕生!!", LT(SenmonName[s])));
			}
		}

		private static int NearBill(int bill, int point)
		{
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] > 0 && KentikuPoint[BillKentiku[b]] == point
					&& Math.Abs(BillPointX[b] - BillPointX[bill]) <= 4 && Math.Abs(BillPointY[b] - BillPointY[bill]) <= 4)
				{
					return b;
				}
			}
			return -1;
		}

		/// <summary>The building standing on cell (x, y), or -1.</summary>
		private static int BillAt(int x, int y)
		{
			for (int b = 0; b < BillMax; b++)
			{
				int k = BillKentiku[b];
				if (BillEnabled[b] > 0 && x >= BillPointX[b] && x < BillPointX[b] + KatatiW(k) && y >= BillPointY[b] && y < BillPointY[b] + KatatiH(k))
				{
					return b;
				}
			}
			return -1;
		}

		/// <summary>Opens the screen of the building on cell (x, y) (施設の情報, 11), if one stands there.</summary>
		private static void OpenBill(int x, int y)
		{
			int bill = BillAt(x, y);
			if (bill < 0)
			{
				return;
			}
			BillIndex = bill;
			PointerBill = bill;
			FormX = 0;
			FormY = 0;
			StatusY = 0;
			ModeForm = 11;
		}

		/// <summary>
		/// The buildings over the map picture, back to front; while placing, the cells of the
		/// facility under the pointer (white where it can be built, red where not) and a bar with its
		/// name, its cost and the funds.
		/// </summary>
		public static void DrawBuild(Graphics g)
		{
			List<int> bills = new List<int>();
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] > 0)
				{
					bills.Add(b);
				}
			}
			bills.Sort((a, b) => (BillPointX[a] + BillPointY[a]).CompareTo(BillPointX[b] + BillPointY[b]));
			foreach (int b in bills)
			{
				DrawBillOnMap(g, BillKentiku[b], BillPointX[b], BillPointY[b]);
			}
			if (PointerMode != 1)
			{
				return;
			}
			int k = KentikuPointIndex[PointerIndex];
			int[] c = PointerCell();
			if (BuildRefusal(k, c[0], c[1]) == null)
			{
				g.SetColor(255, 255, 255);
			}
			else
			{
				g.SetColor(255, 60, 60);
			}
			for (int i = c[0]; i < c[0] + KatatiW(k); i++)
			{
				for (int j = c[1]; j < c[1] + KatatiH(k); j++)
				{
					int step = (i >= 0 && j >= 0 && i < MapMaxX && j < MapMaxY) ? MapTakasa[i][j] / 20 : 0;
					int px = ((i - j) * 30 + 30 - CameraX) * scale_ / 100;
					int py = ((i + j) * 15 + 15 - step * 15 - CameraY) * scale_ / 100;
					int w = 30 * scale_ / 100;
					int h = 15 * scale_ / 100;
					g.DrawLine(px - w, py, px, py - h, 1);
					g.DrawLine(px, py - h, px + w, py, 1);
					g.DrawLine(px + w, py, px, py + h, 1);
					g.DrawLine(px, py + h, px - w, py, 1);
				}
			}
			if (KentikuGraph[k] >= 0)
			{
				DrawBillOnMap(g, k, c[0], c[1]);
			}
			g.SetColor(40, 30, 20);
			g.FillRect(0, GameHeight - 32, GameWidth, 32);
			g.SetColor(255, 255, 255);
			g.DrawString(LT(KentikuName[k]), 4, GameHeight - 30);
			g.DrawString(YEN(KentikuHiyou[k]), GameWidth - 4, GameHeight - 30, Graphics.RIGHT);
			g.DrawString(LT("資金 <0>", YEN(Shikin)), GameWidth - 4, GameHeight - 15, Graphics.RIGHT);
		}

		// the sprite of kind k standing with its first cell at (x, y), its foot on the ground there
		private static void DrawBillOnMap(Graphics g, int k, int x, int y)
		{
			int w = KatatiW(k);
			int h = KatatiH(k);
			int step = (x >= 0 && y >= 0 && x < MapMaxX && y < MapMaxY) ? MapTakasa[x][y] / 20 : 0;
			int left = (x - y - h + 1) * 30 + ((w + h) * 30 - KentikuHX[k]) / 2;
			int top = (x + y + w + h) * 15 - step * 15 - KentikuHY[k];
			g.DrawScaledImage(imgBill[KentikuGraph[k]], (left - CameraX) * scale_ / 100, (top - CameraY) * scale_ / 100,
				KentikuHX[k] * scale_ / 100, KentikuHY[k] * scale_ / 100, KentikuShort[k][0], KentikuShort[k][1], KentikuHX[k], KentikuHY[k]);
		}

		/// <summary>Books amount (negative: an expense) under budget row category (0 学費 … 3 建築費 … 6 その他) in the year, month and week, and in the funds.</summary>
		public static void Calcu(long amount, int category)
		{
			Shikin += amount;
			int[] row = SyusiList[category][amount >= 0 ? 0 : 1];
			for (int i = 0; i < row.Length; i++)
			{
				row[i] += (int)Math.Abs(amount);
			}
		}

		/// <summary>The display name of a placed building.</summary>
		public static string BillName2(int bill)
		{
			return LT(KentikuName[BillKentiku[bill]]);
		}

		/// <summary>The sample picture of facility kind k; (x, y) is the top left of the ground it stands on, its foot at y + 30.</summary>
		public static void DrawBillSample(Graphics g, int x, int y, int k)
		{
			g.DrawImage(imgBill[KentikuGraph[k]], x, y + 30 - KentikuHY[k], KentikuShort[k][0], KentikuShort[k][1], KentikuHX[k], KentikuHY[k]);
		}

		/// <summary>Explains the building on screen (mode 1: the placed building BillIndex, else the kind KentikuIndex) in the talk window.</summary>
		public static void CallKentikuSetumei(int mode)
		{
			int k = (mode == 1) ? BillKentiku[BillIndex] : KentikuIndex;
			string text;
			if (KentikuSeichoMax[k][0] >= 1)
			{
				text = LT("周りの環境によって育ち、実ったものは収穫されて学園の収入になります。");
			}
			else if (KentikuMode[k] == 3)
			{
				text = Replace(LT("ひとつの<0>に<1>人まで所属させることが出来ます。", LT(KentikuName[k])), "<1>", "" + KentikuInMax[k]);
			}
			else
			{
				text = LT("先生が入ると研究ﾎﾟｲﾝﾄが貯まり、利用した生徒の性格に影響を与えます。|利用者が増えるとﾚﾍﾞﾙが上がります。");
			}
			AddKaiwa(LT(KentikuName[k]) + "|" + text + "|" + LT("毎月の維持費 <0>", YEN(KentikuIzihi[k])), ModeForm);
		}

		/// <summary>Research points (stat 0..2) a teacher gains in a building: mode 0 placed building index (with its spots), 1 kind index.</summary>
		public static int SubKentikuKenkyu(int mode, int index, int stat)
		{
			if (mode == 1)
			{
				return KentikuKenkyu[index][stat];
			}
			int v = KentikuKenkyu[BillKentiku[index]][stat];
			for (int s = 0; s < SenmonMax; s++)
			{
				if (BillSenmon[index][s] > 0)
				{
					v += SenmonUpKenkyu[s][stat];
				}
			}
			return v;
		}

		/// <summary>Effect on personality stat 0..3 of the students using a building: mode 0 placed building index (with its spots), 1 kind index.</summary>
		public static int SubKentikuSeikaku(int mode, int index, int stat)
		{
			if (mode == 1)
			{
				return KentikuSeikaku[index][stat];
			}
			int v = KentikuSeikaku[BillKentiku[index]][stat];
			for (int s = 0; s < SenmonMax; s++)
			{
				if (BillSenmon[index][s] > 0)
				{
					v += SenmonUpSeikaku[s][stat];
				}
			}
			return v;
		}

		/// <summary>The markers shown for an effect value: one a 10 begun, at most 5, negative for a fall.</summary>
		public static int CallSeikakuPower(int value)
		{
			return Math.Sign(value) * Math.Min(5, (Math.Abs(value) + 9) / 10);
		}

		public static void DrawYen(Graphics g, int x, int y, long value, int mode, int sign)
		{
			DrawYen(g, x, y, value, mode, sign, 1);
		}

		/// <summary>
		/// A number in digit sprites (imgNum, 8x10 cells from x 9: 0..9, then + and -; row by style:
		/// 0 good, 1 normal, 3 bad); mode 2 shows its sign. sign 0 starts it at x, else it ends at x.
		/// </summary>
		public static void DrawYen(Graphics g, int x, int y, long value, int mode, int sign, int style)
		{
			string s = Math.Abs(value).ToString();
			if (mode == 2 || value < 0)
			{
				s = ((value < 0) ? "-" : "+") + s;
			}
			int dx = (sign == 0) ? x : x - s.Length * 7;
			foreach (char c in s)
			{
				int cell = (c == '+') ? 10 : (c == '-') ? 11 : c - '0';
				g.DrawImage(imgNum, dx, y, 9 + 8 * cell, 2 + 10 * style, 8, 10);
				dx += 7;
			}
		}
	}
}
