using System;
using System.Linq;

namespace form
{
	// 一覧・人物・学園情報: the student list and its sort, the school's figures (学校情報), 青春 points of
	// the facilities, teachers' level-up costs, hiring, the new uniform.
	public partial class GameForm
	{
		// 並び替え (the sort popup of the student list, ModeSortY)
		public static readonly string[] SortName = { "学年順", "学力順", "友達の数順", "人気順" };

		/// <summary>The tables of the lists and a fresh school's figures. Called by NewGamePara.</summary>
		private static void NewLists()
		{
			// 指導力 Lv.1→2 … 4→5: research points of each kind spent
			SenseiLevelUpKenkyu = new int[][] { new int[] { 20, 10, 0 }, new int[] { 40, 20, 10 }, new int[] { 80, 40, 20 }, new int[] { 150, 80, 40 } };
			StarName = new string[] { "新設校", "地域の学校", "人気校", "マンモス校", "名門学園", "アイビーリーグ" };
		}

		/// <summary>
		/// The school's figures that the lists and 学校情報 show: students and teachers, facility
		/// kinds, the best 青春 points, clubs, the course levels, careers found, and the cost of a
		/// uniform change (a uniform for every student).
		/// </summary>
		public static void CheckSchool()
		{
			SchoolHumanMax[0] = 0;
			SchoolHumanMax[1] = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0)
				{
					SchoolHumanMax[HumanSyurui[h]]++;
				}
			}
			SchoolSisetuMax = 0;
			for (int k = 0; k < KentikuMax; k++)
			{
				if (KentikuPointMax[KentikuPoint[k]] > 0 && new[] { 1, 2, 3, 6, 7, 8 }.Contains(KentikuMode[k]))
				{
					SchoolSisetuMax++;
				}
			}
			SchoolSeisyunMax = 0;
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] > 0 && SeisyunOK(BillKentiku[b]) == 1)
				{
					SchoolSeisyunMax = Math.Max(SchoolSeisyunMax, CallBillSeisyun(b));
				}
			}
			SchoolBukatuMax = BukatuEnabled.Count(e => e > 0);
			SchoolGoukeiGakka = 0;
			for (int i = 0; i < KadaiMax; i++)
			{
				if (KadaiEnabled[i] > 0)
				{
					SchoolGoukeiGakka += KadaiLevelNow[i];
				}
			}
			SchoolHakkenDream = DreamPoint.Count(p => p > 0);
			SeifukuHiyou = 200000 + 10000 * SchoolHumanMax[0];
		}

		/// <summary>
		/// The students (CallListMax of them) in the order of sortMode: 0 by class (1年 first), 1 by
		/// 学力 (the five subjects' total), 2 by number of friends, 3 by 人気; the best first.
		/// </summary>
		public static int[] CallSchoolHumanList(int sortMode)
		{
			int[] list = Enumerable.Range(0, HumanMax).Where(h => HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				.OrderByDescending(h => sortMode == 0 ? -HumanClass[h]
					: sortMode == 1 ? CallKamokuNow(HumanZyumin[h], -1)
					: sortMode == 2 ? HumanFriendMax[h]
					: ZyuminParaNow2(HumanZyumin[h], 2))
				.ThenBy(h => h).ToArray();
			CallListMax = list.Length;
			int[] a = new int[HumanMax];
			list.CopyTo(a, 0);
			return a;
		}

		/// <summary>青春 points of a placed building: its visitors this year and 50 a popular spot it is part of, times the kind's level.</summary>
		public static int CallBillSeisyun(int bill)
		{
			int spots = BillSenmon[bill].Count(s => s > 0);
			return (BillRaikyaku[bill] + 50 * spots) * KentikuLevel[BillKentiku[bill]];
		}

		/// <summary>1 when facility kind kentiku counts for the 青春 top 10: not ground, class rooms, the staff room, decorations or the gate.</summary>
		public static int SeisyunOK(int kentiku)
		{
			int mode = KentikuMode[kentiku];
			return (mode == 0 || mode == 1 || mode == 5 || mode == 6 || KentikuPoint[kentiku] == 11) ? 0 : 1;
		}

		/// <summary>
		/// Takes resident zyumin on as a teacher: a person in a seat of the staff room BillIndex (the
		/// chosen row, StatusY, if it is free, else the first free one), who goes about the map from
		/// there. A full staff room refuses.
		/// </summary>
		public static void Hire(int zyumin)
		{
			int bill = BillIndex;
			int seat = (StatusY < BillInMax[bill] && BillHuman[bill][StatusY] < 0) ? StatusY : Array.IndexOf(BillHuman[bill], -1);
			if (seat < 0)
			{
				AddKaiwa(LT("職員室に空きがありません…|職員室を増やすか、教員を解雇してから採用しましょう。"), 11);
				return;
			}
			int h = AddTeacher(zyumin, bill);
			BillHuman[bill][seat] = h;
			CheckSchool();
			AddKaiwa(LT("<0>に採用していただき光栄です。|精一杯がんばります!!", SchoolName), 11, 1, 14, 4, ZyuminName[zyumin], ZyuminFace[zyumin], ZyuminBody[zyumin]);
		}

		private const int HosokuFrames = 10;

		/// <summary>
		/// 捕捉 (a list's "<0>を捕捉", or tracking a person): the pointer, and the camera after it,
		/// glides from HosokuSX/SY to HosokuGX/GY in HosokuFrames frames. Called by the map each frame.
		/// </summary>
		public static void HosokuStep()
		{
			if (HosokuTime <= 0)
			{
				return;
			}
			PointerX = HosokuSX + (HosokuGX - HosokuSX) * HosokuTime / HosokuFrames;
			PointerY = HosokuSY + (HosokuGY - HosokuSY) * HosokuTime / HosokuFrames;
			HosokuTime = (HosokuTime < HosokuFrames) ? HosokuTime + 1 : 0;
		}

		/// <summary>The box over the map when tracking of a person starts.</summary>
		public static void AddTargetBox(string text)
		{
			AddMessage(0, 0, text);
		}

		/// <summary>
		/// The uniform of gender g on the uniform change screen (SetNextSeiTemp) steps among the
		/// available ones; SetSeifukuIndex is its place among them.
		/// </summary>
		public static void StepNextSeifuku(int g, int step)
		{
			int[] enabled = Enumerable.Range(0, SeifukuEnabled[g].Length).Where(i => SeifukuEnabled[g][i] == 1).ToArray();
			SetSeifukuIndex[g] = (SetSeifukuIndex[g] + step + enabled.Length) % enabled.Length;
			SetNextSeiTemp[g] = SeifukuGraph[g][enabled[SetSeifukuIndex[g]]];
		}

		/// <summary>
		/// The new uniforms: the change is paid (その他) and the students wear them from now on.
		/// False when the funds are short.
		/// </summary>
		public static bool ChangeSeifuku()
		{
			if (Shikin < SeifukuHiyou)
			{
				return false;
			}
			Calcu(-SeifukuHiyou, 6);
			for (int g = 0; g < 2; g++)
			{
				SetNextSeifuku[g] = SetNextSeiTemp[g];
				SeifukuKigae[g][0] = SetNextSeiTemp[g];
			}
			return true;
		}
	}
}
