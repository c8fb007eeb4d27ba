using System;
using kairo.unity.ui;

namespace form
{
	/// <summary>
	/// 人物: the resident records (Zyumin*: students, teachers and teacher candidates) and the
	/// people at the school (Human*, each pointing at its record through HumanZyumin), their
	/// classes, and their walks on the map between their home and the facilities.
	/// A student's class is HumanClass = grade (0..2) * 10 + class room number (0: none); the home
	/// (HumanHome) of a student is the class room's building, of a teacher the staff room's.
	/// Map positions (HumanX/Y, route HumanPX/PY) are in 1/600 cells: cell (x, y) has its middle at
	/// (600x + 300, 600y + 300), drawn at map pixel ((X - Y) / 20 + 30, (X + Y) / 40 + TakasaY).
	/// </summary>
	public partial class GameForm
	{
		private const int CellUnit = 600;
		private const int WalkSpeed = 30;		// map units a frame

		/// <summary>
		/// A new resident record (ZyuminEnabled 2: known, not at the school) in a free slot: a
		/// random name, face and type, and the parameters of ZyuminPara. syurui 0 student, 1
		/// teacher (a hiring candidate); seibetu 0 boy, 1 girl; rank: a teacher's rank (the school
		/// scale SchoolStar it needs to be offered), 0 for students. Returns its index, -1 when
		/// the records are full.
		/// </summary>
		public static int NewZyumin(int syurui, int seibetu, int rank)
		{
			int z = Array.IndexOf(ZyuminEnabled, 0);
			if (z < 0)
			{
				return -1;
			}
			ZyuminEnabled[z] = 2;
			ZyuminSyurui[z] = syurui;
			ZyuminSeibetu[z] = seibetu;
			ZyuminName[z] = SeiName[Rndm(SeiName.Length)] + " " + MeiName[seibetu][Rndm(MeiName[seibetu].Length)];
			ZyuminFace[z] = Rndm(SetFaceMax) + seibetu * GirlFace;
			ZyuminBody[z] = (syurui == 0) ? SeifukuKigae[seibetu][0] : TeacherBody + seibetu * 8 + Rndm(8);
			ZyuminType[z] = TypeList[Rndm(TypeListMax)];
			ZyuminPara(z, syurui, rank);
			return z;
		}

		/// <summary>
		/// The parameters of resident z. A student: subjects 10..30 (ZyuminKamokuNow) that can grow
		/// to 60..100 (ZyuminKamokuMax), 頭脳/運動/人気 10..40 and 態度 40..80
		/// (ZyuminSeikakuLevel). A teacher: teaching strength per subject, teaching level 1
		/// (ZyuminSeikakuLevel[z][0]), the education points of each level-up (ZyuminKamokuMax[z][0..3]),
		/// a monthly salary (ZyuminKyuyo) and a former job. Both: a family trade (ZyuminZikkaDream).
		/// </summary>
		public static void ZyuminPara(int z, int syurui, int rank)
		{
			ZyuminRank[z] = rank;
			ZyuminFrom[z] = (syurui == 1) ? FromName[Rndm(FromName.Length)] : "";
			ZyuminZikkaDream[z] = Rndm(9);
			ZyuminKyuyo[z] = (syurui == 1) ? 200000 + rank * 50000 + Rndm(10) * 1000 : 0;
			for (int s = 0; s < 5; s++)
			{
				ZyuminKamokuNow[z][s] = (syurui == 0) ? 10 + Rndm(21) : 30 + rank * 10 + Rndm(31);
				ZyuminKamokuMax[z][s] = (syurui == 0) ? 60 + Rndm(41) : 10 + 5 * s + 5 * rank;
				ZyuminTestTen[z][s] = 0;
			}
			Array.Clear(ZyuminZenkaiZyuni[z]);
			for (int p = 0; p < 4; p++)
			{
				ZyuminSeikakuLevel[z][p] = (syurui == 1) ? ((p == 0) ? 1 : 0) : (p < 3) ? 10 + Rndm(31) : 40 + Rndm(41);
			}
		}

		/// <summary>
		/// Takes resident zyumin into the school (ZyuminEnabled 1) as a person of kind syurui (0
		/// student, 1 teacher) and returns the person's index (-1 when the school is full). A
		/// student wishes for a random known career and joins grade 1 (SetClass); a teacher has no
		/// home until the caller gives one (AddTeacher). The person starts at home and walks the map.
		/// </summary>
		public static int AddHuman(int zyumin, int syurui)
		{
			int h = Array.IndexOf(HumanEnabled, 0);
			int o = Array.IndexOf(ObjecEnabled, 0);
			if (h < 0 || o < 0)
			{
				return -1;
			}
			HumanEnabled[h] = 1;
			HumanZyumin[h] = zyumin;
			HumanSyurui[h] = syurui;
			HumanFace[h] = ZyuminFace[zyumin];
			HumanClass[h] = 0;
			HumanBukatu[h] = 0;
			HumanDream[h] = (syurui == 0) ? KnownDream() : 0;
			HumanGokakuDream[h] = 0;
			HumanStatus[h] = 1;
			HumanHome[h] = -1;
			HumanKigae[h] = 0;
			Array.Clear(HumanData[h]);
			Array.Clear(HumanPlusPara[h]);
			for (int i = 0; i < HumanMax; i++)
			{
				HumanFriend[h][i] = 0;
				HumanFriend[i][h] = 0;
			}
			HumanFriendMax[h] = 0;
			HumanSisterDay[h] = 0;
			HumanFireNow[h] = 0;
			HumanFish[h] = 0;
			HumanBill[h] = -1;
			HumanGoMeet[h] = -1;
			HumanObjec[h] = o;
			ObjecEnabled[o] = 1;
			ObjecWX[o] = 16;
			ObjecWY[o] = 24;
			ZyuminEnabled[zyumin] = 1;
			SchoolHumanMax[syurui]++;
			if (syurui == 0)
			{
				SetClass(h, 0);
			}
			PutAtHome(h);
			return h;
		}

		/// <summary>
		/// Takes resident zyumin on as a teacher whose home is the staff room bill (the caller seats
		/// the returned person in BillHuman[bill]); -1 when the school is full.
		/// </summary>
		public static int AddTeacher(int zyumin, int bill)
		{
			int h = AddHuman(zyumin, 1);
			if (h >= 0)
			{
				HumanHome[h] = bill;
				PutAtHome(h);
			}
			return h;
		}

		/// <summary>
		/// Puts student h in grade (0..2): in a free seat (BillHuman) of a class room of that grade
		/// (HumanClass = its BillClass, HumanHome = it), else in the grade without a class
		/// (HumanClass = grade * 10, HumanHome -1; shown red as 無所属). The old seat is left.
		/// </summary>
		public static void SetClass(int h, int grade)
		{
			LeaveSeats(h);
			HumanClass[h] = grade * 10;
			HumanHome[h] = -1;
			for (int b = 0; b < BillMax; b++)
			{
				int seat = (BillEnabled[b] > 0 && KentikuMode[BillKentiku[b]] == 1 && BillClass[b] / 10 == grade) ? Array.IndexOf(BillHuman[b], -1) : -1;
				if (seat >= 0)
				{
					BillHuman[b][seat] = h;
					HumanClass[h] = BillClass[b];
					HumanHome[h] = b;
					return;
				}
			}
		}

		// person h leaves every seat it has in a building
		private static void LeaveSeats(int h)
		{
			for (int b = 0; b < BillMax; b++)
			{
				int seat = (BillEnabled[b] > 0) ? Array.IndexOf(BillHuman[b], h) : -1;
				if (seat >= 0)
				{
					BillHuman[b][seat] = -1;
				}
			}
		}

		/// <summary>
		/// Removes person h from the school (a graduate, an expelled student, a dismissed teacher):
		/// the slot, its seats in the buildings, its map object and its record are freed.
		/// </summary>
		public static void DelHuman(int h)
		{
			HumanEnabled[h] = 0;
			ZyuminEnabled[HumanZyumin[h]] = 0;
			SchoolHumanMax[HumanSyurui[h]]--;
			ObjecEnabled[HumanObjec[h]] = 0;
			LeaveSeats(h);
			for (int i = 0; i < HumanMax; i++)
			{
				if (HumanFriend[i][h] > 0)
				{
					HumanFriend[i][h] = 0;
					HumanFriendMax[i]--;
				}
			}
			if (PointerHuman == h)
			{
				PointerHuman = -1;
				if (PointerMode == 2)
				{
					PointerMode = 0;
				}
			}
		}

		// person h stops where it is going and is back at home (off the map until it sets out again)
		private static void PutAtHome(int h)
		{
			int[] c = HomeCell(h);
			HumanX[h] = c[0] * CellUnit + CellUnit / 2;
			HumanY[h] = c[1] * CellUnit + CellUnit / 2;
			HumanMode[h] = 0;
			HumanTime[h] = 20 + Rndm(60);
			HumanBill[h] = -1;
			HumanPMax[h] = 0;
			HumanPNow[h] = 0;
		}

		// the cell a person's home stands on: the home building, else the gate, else the middle of the map
		private static int[] HomeCell(int h)
		{
			int b = HumanHome[h];
			if (b < 0 || BillEnabled[b] == 0)
			{
				b = GakuenBillKoumon;
			}
			if (b < 0 || BillEnabled[b] == 0)
			{
				return new int[] { MapMaxX / 2, MapMaxY / 2 };
			}
			return new int[] { BillPointX[b], BillPointY[b] };
		}

		// a career a new student wishes for: one of the known ones (DreamPoint > 0, not a family trade)
		private static int KnownDream()
		{
			int n = 0;
			int[] known = new int[DreamMax];
			for (int d = 0; d < DreamMax; d++)
			{
				if (DreamPoint[d] > 0 && DreamSyurui[d] <= 1)
				{
					known[n++] = d;
				}
			}
			return known[Rndm(n)];
		}

		/// <summary>
		/// Student h may discover a career not known yet, by per in 1000 a step of the school's scale:
		/// it is known at once, and its talk shows when the map is next free.
		/// </summary>
		public static void CallHakkenDream(int h, int per)
		{
			int n = 0;
			int[] unknown = new int[DreamMax];
			for (int d = 0; d < DreamMax; d++)
			{
				if (DreamPoint[d] == 0 && DreamSyurui[d] <= 1 && DreamName[d].Length > 0)
				{
					unknown[n++] = d;
				}
			}
			if (n == 0 || Rndm(1000) >= per * SchoolStar)
			{
				return;
			}
			int dream = unknown[Rndm(n)];
			DreamEnabled[dream] = 2;
			DreamPoint[dream] = 1;
			AddEvent(EvHakken, dream, h);
		}

		/// <summary>A resident's name for messages: students with くん/さん, teachers with 先生.</summary>
		public static string Seibetu(int zyumin)
		{
			if (ZyuminSyurui[zyumin] == 1)
			{
				return MyFormBase.LT("<0>先生", ZyuminName[zyumin]);
			}
			return MyFormBase.LT(ZyuminSeibetu[zyumin] == 0 ? "<0>くん" : "<0>さん", ZyuminName[zyumin]);
		}

		/// <summary>頭脳 (0), 運動 (1) or 人気 (2) of a resident now.</summary>
		public static int ZyuminParaNow2(int zyumin, int param)
		{
			return ZyuminSeikakuLevel[zyumin][param];
		}

		/// <summary>態度 of a resident as a word (from ZyuminSeikakuLevel[zyumin][3]).</summary>
		public static string ZyuminTaido(int zyumin)
		{
			int v = ZyuminSeikakuLevel[zyumin][3];
			return MyFormBase.LT(v >= 80 ? "優秀" : v >= 60 ? "良好" : v >= 40 ? "普通" : v >= 20 ? "不真面目" : "不良");
		}

		/// <summary>A resident's score in subject 0..4 (1..100), or with subject -1 the five subjects' total.</summary>
		public static int CallKamokuNow(int zyumin, int subject)
		{
			if (subject >= 0)
			{
				return ZyuminKamokuNow[zyumin][subject];
			}
			int t = 0;
			for (int s = 0; s < 5; s++)
			{
				t += ZyuminKamokuNow[zyumin][s];
			}
			return t;
		}

		/// <summary>The score a student can reach in subject 0..4 (a teacher's: 100).</summary>
		public static int CallKamokuMax(int zyumin, int subject)
		{
			return (ZyuminSyurui[zyumin] == 0) ? ZyuminKamokuMax[zyumin][subject] : 100;
		}

		/// <summary>A class code as text: "2年1組", or "2年 無所属" for a grade without a class.</summary>
		public static string JClass(int classCode)
		{
			if (classCode % 10 == 0)
			{
				return MyFormBase.LT("<0>年 無所属", classCode / 10 + 1);
			}
			return MyFormBase.LT("<0>年", classCode / 10 + 1) + MyFormBase.LT("<0>組", classCode % 10);
		}

		/// <summary>
		/// The predicted pass rate 0..100 of person human for career dream (mode 0): 60 at the
		/// career's required subject total (DreamNeed), a point for each 2 points above or below.
		/// </summary>
		public static int CallHumanDreamPer(int human, int dream, int mode)
		{
			int per = 60 + (CallKamokuNow(HumanZyumin[human], -1) - DreamNeed[dream]) / 2;
			return Math.Clamp(per, 0, 100);
		}

		// ---------------------------------------------------------------
		// 歩行: people leave home now and then for a facility, stay a while and walk back.
		// HumanMode 0 at home, 1 going (to HumanBill), 2 in the facility, 3 coming back.
		// ---------------------------------------------------------------

		/// <summary>Moves everyone at the school one frame (those away or on holiday stay at home).</summary>
		private static void HumanStep()
		{
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] == 0)
				{
					continue;
				}
				if (HumanStatus[h] <= 0 || HumanSisterDay[h] > 0 || HumanData[h][1] > 0)
				{
					if (HumanMode[h] != 0)
					{
						PutAtHome(h);
					}
					continue;
				}
				if (HumanMode[h] == 1 || HumanMode[h] == 3)
				{
					Walk(h);
				}
				else if (--HumanTime[h] <= 0)
				{
					if (HumanMode[h] == 0)
					{
						GoOut(h);
					}
					else
					{
						SetRoute(h, HomeCell(h));
						HumanMode[h] = 3;
					}
				}
				int o = HumanObjec[h];
				ObjecX[o] = (HumanX[h] - HumanY[h]) / 20 + 30 - 8;
				ObjecY[o] = (HumanX[h] + HumanY[h]) / 40 + TakasaY(h) - 24;
				ObjecSY[o] = (HumanX[h] + HumanY[h]) / 40;
			}
		}

		// sets out for a random facility other than home (staying at home when there is none)
		private static void GoOut(int h)
		{
			int n = 0;
			int[] goals = new int[BillMax];
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] > 0 && b != HumanHome[h] && Array.IndexOf(VisitMode, KentikuMode[BillKentiku[b]]) >= 0)
				{
					goals[n++] = b;
				}
			}
			if (n == 0)
			{
				HumanTime[h] = 60;
				return;
			}
			int bill = goals[Rndm(n)];
			HumanBill[h] = bill;
			SetRoute(h, new int[] { BillPointX[bill], BillPointY[bill] });
			HumanMode[h] = 1;
		}

		// kinds of facility people visit: facilities, rooms, harvest and growth plots
		private static readonly int[] VisitMode = { 2, 3, 7, 8 };

		// a route to the middle of cell c: along x first, then along y
		private static void SetRoute(int h, int[] c)
		{
			int x = c[0] * CellUnit + CellUnit / 2;
			int y = c[1] * CellUnit + CellUnit / 2;
			HumanPX[h][0] = x;
			HumanPY[h][0] = HumanY[h];
			HumanPX[h][1] = x;
			HumanPY[h][1] = y;
			HumanPMax[h] = 2;
			HumanPNow[h] = 0;
		}

		private static void Walk(int h)
		{
			int p = HumanPNow[h];
			int dx = Math.Clamp(HumanPX[h][p] - HumanX[h], -WalkSpeed, WalkSpeed);
			int dy = Math.Clamp(HumanPY[h][p] - HumanY[h], -WalkSpeed, WalkSpeed);
			HumanX[h] += dx;
			HumanY[h] += dy;
			// pose: the walk frame plus 3 a facing (down-right, down-left, up-left, up-right)
			int facing = (dx > 0) ? 0 : (dy > 0) ? 1 : (dx < 0) ? 2 : 3;
			HumanAnime[h] = WalkAnime[KeyAnimeT / 4 % 4] + facing * 3;
			if (dx != 0 || dy != 0)
			{
				return;
			}
			if (++HumanPNow[h] < HumanPMax[h])
			{
				return;
			}
			if (HumanMode[h] == 1)
			{
				Visit(h, HumanBill[h]);
				HumanMode[h] = 2;
				HumanTime[h] = 40 + Rndm(40);
			}
			else
			{
				PutAtHome(h);
			}
		}

		/// <summary>
		/// Person h uses building bill: a visitor of the building this year (BillRaikyaku) and of
		/// its kind (KentikuRaikyaku); a student's personality takes the building's effects, the
		/// student meets the students inside (Sitasimi) and may discover a career, a teacher (and
		/// now and then a student with a lover) gains its research points; at KentikuLvUpRaikyaku
		/// the kind levels up (46).
		/// </summary>
		private static void Visit(int h, int bill)
		{
			int k = BillKentiku[bill];
			int z = HumanZyumin[h];
			BillRaikyaku[bill]++;
			KentikuRaikyaku[k]++;
			if (HumanSyurui[h] == 0)
			{
				for (int p = 0; p < 4; p++)
				{
					ZyuminSeikakuLevel[z][p] = Math.Clamp(ZyuminSeikakuLevel[z][p] + CallSeikakuPower(SubKentikuSeikaku(0, bill, p)), 0, 999);
				}
				CallHakkenDream(h, 2);
				for (int i = 0; i < HumanMax; i++)
				{
					if (i != h && HumanEnabled[i] > 0 && HumanSyurui[i] == 0 && HumanMode[i] == 2 && HumanBill[i] == bill)
					{
						Sitasimi(h, i);
						Sitasimi(i, h);
					}
				}
			}
			if (HumanSyurui[h] != 0 || (CallKoibito(h) >= 0 && Rndm(4) == 0))
			{
				for (int i = 0; i < 3; i++)
				{
					KenkyuPoint[i] = Math.Min(999, KenkyuPoint[i] + SubKentikuKenkyu(0, bill, i));
				}
			}
			int lv = KentikuLevel[k];
			if (lv < 5 && KentikuLvUpRaikyaku[k][0] > 0 && KentikuRaikyaku[k] >= KentikuLvUpRaikyaku[k][lv - 1] && ModeForm == 0)
			{
				KentikuLevel[k]++;
				KentikuIndex = k;
				FormTime = 0;
				ModeForm = 46;
			}
		}

		// a's 親しさ for b grows by 1 up to 10 (a lover's 100 stays); the first meeting makes them friends
		private static void Sitasimi(int a, int b)
		{
			if (HumanFriend[a][b] == 0)
			{
				HumanFriendMax[a]++;
			}
			if (HumanFriend[a][b] < 10)
			{
				HumanFriend[a][b]++;
			}
		}

		/// <summary>The height of the ground under person h, in pixels (negative: raised).</summary>
		public static int TakasaY(int human)
		{
			int x = Math.Clamp(HumanX[human] / CellUnit, 0, MapMaxX - 1);
			int y = Math.Clamp(HumanY[human] / CellUnit, 0, MapMaxY - 1);
			return -MapTakasa[x][y] / 20 * 15;
		}

		/// <summary>The people walking on the map (those in a building or at home are not seen).</summary>
		public static void DrawHumans(Graphics g)
		{
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && (HumanMode[h] == 1 || HumanMode[h] == 3))
				{
					int o = HumanObjec[h];
					DrawHuman(g, (ObjecX[o] - CameraX) * scale_ / 100, (ObjecY[o] - CameraY) * scale_ / 100, HumanFace[h], HumanBody(h), HumanAnime[h], HumanFireNow[h]);
				}
			}
		}

		/// <summary>The overlay layer of a person (the debug preview): the figure with its extra body sprite over it.</summary>
		public static void DrawHuman2(Graphics g, int x, int y, int face, int body, int pose, int a)
		{
			DrawHuman(g, x, y, face, body, pose);
			g.DrawImage(imgBodyOp[body % imgBodyOp.Length], x, y + 8, pose % 4 * 16, pose / 4 * 16, 16, 16);
		}

		/// <summary>Distance between two points.</summary>
		public static int Distan(int x1, int y1, int x2, int y2)
		{
			return (int)Math.Sqrt((double)(x2 - x1) * (x2 - x1) + (double)(y2 - y1) * (y2 - y1));
		}

		/// <summary>Heading 0..359 in degrees from (x1, y1) to (x2, y2): 0 right, 90 up the screen.</summary>
		public static int Atan2(int x1, int y1, int x2, int y2)
		{
			int d = (int)Math.Round(Math.Atan2(y1 - y2, x2 - x1) * 180 / Math.PI);
			return (d + 360) % 360;
		}
	}
}
