using System;

namespace form
{
	/// <summary>
	/// 活動: research of the student council's requests (a facility or a club becomes available),
	/// making and using items, confessions, clubs and their tournaments, the course challenges and the
	/// special classes. Research, item making and club trips go on while the school's time runs
	/// (RunActivity).
	/// </summary>
	public partial class GameForm
	{
		private const int ItemMakeTime = 200;		// frames an item takes to make
		private const int KenkyuSpeed = 2;			// research progress a frame (of KenkyuMax 600)
		private const int ItemGraph = 17;			// event picture behind an item's use
		private const int KokuhakuGraph = 16;		// scene picture of a confession
		private const int BukatuGraph = 8;			// scene picture of a club's departure and return

		/// <summary>The name of a request: mode 0 a facility kind, 1 a club.</summary>
		public static string KenkyuName(int mode, int index)
		{
			if (mode == 0)
			{
				return LT("<0>の建設", LT(KentikuName[index]));
			}
			return LT("<0>の設立", LT(BukatuName[index]));
		}

		/// <summary>The cost of a request: kind 0..2 research points, 4 money.</summary>
		public static int KenkyuCost(int mode, int index, int kind)
		{
			return (mode == 0 ? KentikuKenkyuHiyou : BukatuKenkyuHiyou)[index][kind];
		}

		/// <summary>Research points of kind 0..2 an item takes to make.</summary>
		public static int ItemCost(int item, int kind)
		{
			return ItemKenkyu[item][kind];
		}

		/// <summary>
		/// One frame of the school's time: the research, the item being made and the club away go on;
		/// what has finished is announced once no screen is open. Item making opens at school scale 3.
		/// </summary>
		public static void RunActivity()
		{
			bool free = ModeForm == 0 && ModeMenu == 0;
			if (SchoolStar >= 3)
			{
				SchoolMakeItem = 1;
			}
			if (KenkyuNow > 0 && KenkyuNow < KenkyuMax)
			{
				// 始めた時に研究ポイントを使う
				if (KenkyuNow == 1)
				{
					for (int i = 0; i < 3; i++)
					{
						KenkyuPoint[i] -= KenkyuCost(KenkyuMode, KenkyuIndex, i);
					}
				}
				KenkyuNow = Math.Min(KenkyuMax, KenkyuNow + KenkyuSpeed);
			}
			else if (KenkyuNow > 0 && free)
			{
				KenkyuKansei();
			}
			if (ItemMakeNow > 0 && ItemMakeNow < ItemMakeMax)
			{
				ItemMakeNow++;
			}
			else if (ItemMakeNow > 0 && free)
			{
				ItemMakeNow = 0;
				ItemHave[ItemMakeIndex]++;
				AddKaiwa(LT("『<0>』が完成しました!!|生徒の情報から使うことが出来ます。", LT(ItemName[ItemMakeIndex])), 0);
			}
			if (BukatuEnsei > 0 && BukatuEnseiEnd >= 0)
			{
				for (int h = 0; h < HumanMax; h++)
				{
					if (HumanEnabled[h] > 0 && HumanData[h][4] == 2)
					{
						HumanData[h][1] = Math.Max(0, BukatuEnseiEnd - TimeDay);
					}
				}
				if (TimeDay >= BukatuEnseiEnd && free)
				{
					EnseiKikan();
				}
			}
			else if (BukatuEnsei > 0 && free)
			{
				// 帰還の場面のあとで結果
				string text = LT("<0>の大会の結果は|<1>位でした!!", LT(BukatuName[BukatuEnsei]) + "\t" + BukatuEnseiRank);
				if (BukatuEnseiRank == BukatuMaxChart[BukatuEnsei])
				{
					text += LT("|これまでで最高の成績です!!");
				}
				BukatuEnsei = 0;
				AddKaiwa(text, 0);
			}
		}

		/// <summary>A research is done: the facility can be built (shown in 32 page 1) or the club exists.</summary>
		private static void KenkyuKansei()
		{
			KenkyuNow = 0;
			if (KenkyuMode == 0)
			{
				KentikuEnabled[KenkyuIndex] = 3;
				MenuNew[0] = 1;
				KentikuIndex = KenkyuIndex;
				FormPageNow = 1;
				FormTime = 0;
				ModeForm = 32;
			}
			else
			{
				BukatuEnabled[KenkyuIndex] = 3;
				MenuNew[1] = 1;
				AddKaiwa(LT("<0>が設立されました!!|運営の部活動から大会に出場できます。", LT(BukatuName[KenkyuIndex])), 0);
			}
		}

		/// <summary>
		/// Starts making item: its research points are paid and it is ready after a while (the menu's
		/// notice shows how far). Returns why it cannot start, or null.
		/// </summary>
		public static string ItemMake(int item)
		{
			for (int i = 0; i < 3; i++)
			{
				if (ItemCost(item, i) > KenkyuPoint[i])
				{
					return LT("<0>ﾎﾟｲﾝﾄが足りません", LT(KenkyuString[i]));
				}
			}
			for (int i = 0; i < 3; i++)
			{
				KenkyuPoint[i] -= ItemCost(item, i);
			}
			ItemMakeIndex = item;
			ItemMakeNow = 1;
			ItemMakeMax = ItemMakeTime;
			AddMessage(0, 0, LT("<0>の制作開始", LT(ItemName[item])));
			return null;
		}

		/// <summary>
		/// Uses item ItemIndex on student ItemHuman (kinds 0 学力 and 1 ファイアー; 2, 3 and 4 choose a
		/// career, a partner or a club first), then shows the use (54) with text and the effect balloon.
		/// </summary>
		public static void ItemUse()
		{
			int z = HumanZyumin[ItemHuman];
			string text;
			int fuki;
			if (ItemPoint[ItemIndex] == 0)
			{
				for (int s = 0; s < 5; s++)
				{
					ZyuminKamokuNow[z][s] = Math.Min(100, ZyuminKamokuNow[z][s] + 3);
				}
				text = LT("<0>の|学力が上がりました!!", Seibetu(z));
				fuki = 104;
			}
			else if (ItemPoint[ItemIndex] == 1)
			{
				CallHumanFireOn(ItemHuman, 6, 3);
				text = LT("<0>が|やる気に燃えています!!", Seibetu(z));
				fuki = 91;
			}
			else if (ItemPoint[ItemIndex] == 2)
			{
				text = LT("<0>の|希望進路が|<1>になりました!!", Seibetu(z) + "\t" + LT(DreamName[HumanDream[ItemHuman]]));
				fuki = 40;
			}
			else
			{
				text = LT("<0>が|<1>に入部しました!!", Seibetu(z) + "\t" + LT(BukatuName[HumanBukatu[ItemHuman]]));
				fuki = 40;
			}
			ItemHave[ItemIndex]--;
			HumanIndex = ItemHuman;
			Event_init(ItemGraph);
			imgEvent[0] = main.AppData.GetInstance().resEvent_.img[ItemGraph];
			ItemKoukaFuki = fuki;
			AddKaiwa(text, 0, 0, 14, 3);
			EventSeitoMax = 0;
			FormTime = 0;
			FormTime2 = 0;
			FormUnload = 0;
			ModeForm = 54;
		}

		/// <summary>
		/// human1 confesses to human2: accepted by a chance that grows with their friendship and
		/// human1's 人気 (small when human2 has a lover already), they become a couple, and the
		/// confession scene plays.
		/// </summary>
		public static void CallKokuhaku(int human1, int human2)
		{
			KokuhakuHuman[0] = human1;
			KokuhakuHuman[1] = human2;
			int per = Math.Min(90, 30 + HumanFriend[human2][human1] * 5 + ZyuminParaNow2(HumanZyumin[human1], 2) / 4);
			for (int i = 0; i < HumanMax; i++)
			{
				if (i != human1 && HumanEnabled[i] > 0 && HumanFriend[human2][i] >= 100)
				{
					per = 10;
				}
			}
			KokuhakuOK = (Rndm(100) < per) ? 1 : 0;
			if (KokuhakuOK == 1)
			{
				Koibito(human1, human2);
				Koibito(human2, human1);
				SchoolCouple++;
			}
			OpenScene(18);
		}

		private static void Koibito(int a, int b)
		{
			if (HumanFriend[a][b] == 0)
			{
				HumanFriendMax[a]++;
			}
			HumanFriend[a][b] = 100;
		}

		/// <summary>The lover of person h, -1 when h has none.</summary>
		public static int CallKoibito(int h)
		{
			for (int i = 0; i < HumanMax; i++)
			{
				if (i != h && HumanEnabled[i] > 0 && HumanFriend[h][i] >= 100)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Opens the scene screen (34) on scene mode (18 告白, 19 大会出発, 20 大会帰還, 21 恋人の弁当), whose walkers the
		/// scene sets up itself; its caption is centred. It closes as StartScene's scenes do.
		/// </summary>
		private static void OpenScene(int mode)
		{
			SceneMode = mode;
			SceneGraph = (mode == 18) ? KokuhakuGraph : BukatuGraph;
			ZyugyoIndex = -1;
			GyouziIndex = -1;
			KadaiIndex = -1;
			ChosenIndex = -1;
			OpenSceneForm();
			SceneStringTime = 0;
			SetSceneStringMemo("");
		}

		/// <summary>Puts a person into the fire (boost) state: turns uses of x each.</summary>
		public static void CallHumanFireOn(int human, int turns, int x)
		{
			HumanFireNow[human] = turns * x;
		}

		/// <summary>Uses up amount of a person's fire.</summary>
		public static void CallHumanFireUse(int human, int amount)
		{
			HumanFireNow[human] = Math.Max(0, HumanFireNow[human] - amount);
		}

		// 部活

		/// <summary>Members of club b (students), into SeitoList.</summary>
		public static void BukatuMember(int b)
		{
			SeitoListMax = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0 && HumanBukatu[h] == b)
				{
					SeitoList[SeitoListMax++] = h;
				}
			}
		}

		/// <summary>The club rooms of club b (b -1: the rooms no club has yet).</summary>
		public static int BukatuRoom(int b)
		{
			int n = 0;
			for (int i = 0; i < BillMax; i++)
			{
				if (BillEnabled[i] > 0 && KentikuPoint[BillKentiku[i]] == 80 && BillBukatu[i] == b)
				{
					n++;
				}
			}
			return n;
		}

		/// <summary>Gives a club room that has no club yet to club b.</summary>
		public static void BukatuRoomSet(int b)
		{
			for (int i = 0; i < BillMax; i++)
			{
				if (BillEnabled[i] > 0 && KentikuPoint[BillKentiku[i]] == 80 && BillBukatu[i] < 0)
				{
					BillBukatu[i] = b;
					AddKaiwa(LT("<0>を<1>の部室にしました。", BillName2(i) + "\t" + LT(BukatuName[b])), ModeForm);
					return;
				}
			}
		}

		/// <summary>
		/// Club b enters a tournament: it needs members, a club room, no club away and the fee; the
		/// members are away for the club's weeks (the 遠征中 notice). Returns why not, or null.
		/// </summary>
		public static string BukatuTaikai(int b)
		{
			BukatuMember(b);
			if (SeitoListMax == 0)
			{
				return LT("所属部員がいないので大会に出場できません。");
			}
			if (BukatuRoom(b) == 0)
			{
				return LT("校内に<0>の部室がありません。", LT(BukatuName[b]));
			}
			if (BukatuEnsei > 0)
			{
				return LT("現在<0>が遠征中です。", LT(BukatuName[BukatuEnsei]));
			}
			if (Shikin < BukatuHiyou[b])
			{
				return LT("お金が足りません…");
			}
			Calcu(-BukatuHiyou[b], 6);
			BukatuIndex = b;
			BukatuEnsei = b;
			BukatuEnseiEnd = TimeDay + BukatuKikan[b];
			for (int i = 0; i < SeitoListMax; i++)
			{
				HumanData[SeitoList[i]][1] = BukatuKikan[b];
				HumanData[SeitoList[i]][4] = 2;
			}
			OpenScene(19);
			return null;
		}

		/// <summary>
		/// After the departure (scene 19): the members' lovers bring lunch (scene 21, the lovers its
		/// walkers). False when no member has a lover.
		/// </summary>
		public static bool BukatuBentou()
		{
			int n = 0;
			for (int i = 0; i < SeitoListMax; i++)
			{
				int lover = CallKoibito(SeitoList[i]);
				if (lover >= 0)
				{
					TList[n++] = lover;
				}
			}
			if (n == 0)
			{
				return false;
			}
			Array.Copy(TList, SeitoList, n);
			SeitoListMax = n;
			OpenScene(21);
			return true;
		}

		/// <summary>The club away comes back (scene 20): its place from the members' strength (a member with a lover 4 more), and its best place.</summary>
		private static void EnseiKikan()
		{
			int b = BukatuEnsei;
			int power = 0;
			SeitoListMax = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanData[h][4] == 2)
				{
					HumanData[h][1] = 0;
					HumanData[h][4] = 0;
					SeitoList[SeitoListMax++] = h;
					power += CallKamokuNow(HumanZyumin[h], -1) / 50 + 1 + (CallKoibito(h) >= 0 ? 4 : 0);
				}
			}
			BukatuEnseiRank = Math.Max(1, 16 - power - Rndm(4));
			if (BukatuMaxChart[b] == 0 || BukatuEnseiRank < BukatuMaxChart[b])
			{
				BukatuMaxChart[b] = BukatuEnseiRank;
			}
			BukatuEnseiEnd = -1;
			BukatuIndex = b;
			OpenScene(20);
		}

		// 課題

		/// <summary>Predicted success rate 0..100 of a student on course kadai's next challenge: the course's subject score against its level; fire helps.</summary>
		public static int CallHumanKadaiPer(int human, int kadai)
		{
			int per = CallKamokuNow(HumanZyumin[human], KadaiKamoku[kadai]) + 40 - KadaiLevelNow[kadai] * 15;
			if (HumanFireNow[human] > 0)
			{
				per += 20;
			}
			return Math.Clamp(per, 0, 100);
		}

		/// <summary>
		/// The result of the challenge scene: success by the predicted rate raises the course's level
		/// (and the tuition by KadaiUpGessya) and may discover a career. SceneCount 1 shows it.
		/// </summary>
		public static void KadaiKekka()
		{
			KadaiSuccessOK = (Rndm(100) < CallHumanKadaiPer(HumanIndex, KadaiIndex)) ? 1 : 0;
			if (KadaiSuccessOK == 1)
			{
				KadaiLevelNow[KadaiIndex]++;
				CallHakkenDream(HumanIndex, 200);
			}
			SceneCount = 1;
		}

		/// <summary>After the challenge scene: the event screen (25) tells the result, and its close (EventActionMode 3) the raise or the consolation points.</summary>
		public static void KadaiEnd()
		{
			EventGraphic = (KadaiSuccessOK == 1) ? 0 : 1;
			Event_init(EventGraphic);
			imgEvent[0] = main.AppData.GetInstance().resEvent_.img[EventGraphic];
			AddKaiwa(KadaiSuccessOK == 1 ? LT("『<0>』に|合格しました!!", LT(KadaiName[KadaiIndex][KadaiLevelNow[KadaiIndex] - 1]))
				: LT("『<0>』は|不合格でした…", LT(KadaiName[KadaiIndex][KadaiLevelNow[KadaiIndex]])), 0, 0, 14, 3);
			EventCaption = LT("課題に挑戦");
			EventStringCenter = 1;
			EventYesNo = -1;
			EventActionMode = 3;
			EventModoriForm = 0;
			ModeForm = 25;
		}

		/// <summary>The monthly tuition a student pays more for the challenges passed (the KadaiUpGessya of each level reached).</summary>
		public static int KadaiGessya()
		{
			int sum = 0;
			for (int k = 0; k < KadaiMax; k++)
			{
				for (int i = 1; i <= KadaiLevelNow[k]; i++)
				{
					sum += KadaiUpGessya[k][i];
				}
			}
			return sum;
		}

		// 特別授業

		/// <summary>特別授業: the class rooms (TClassList) and the students of the first (44).</summary>
		public static void CommonClass()
		{
			TClassListMax = 0;
			for (int i = 0; i < BillMax; i++)
			{
				if (BillEnabled[i] > 0 && KentikuMode[BillKentiku[i]] == 1)
				{
					TClassList[TClassListMax++] = i;
				}
			}
			if (TClassListMax == 0)
			{
				AddKaiwa(LT("特別授業を行う教室がありません。|まずは教室を建てましょう。"), 0);
				return;
			}
			StatusX = 0;
			StatusY = 0;
			FormX = 0;
			FormY = 0;
			ModeForm = 44;
		}

		/// <summary>
		/// Gives lesson z to the class of room BillIndex: its research points are paid, the students'
		/// last gains cleared and the lesson scene starts. Returns why not, or null.
		/// </summary>
		public static string ZyugyoStart(int z)
		{
			int k = ZyugyoKenkyuIndex[z];
			if (ZyugyoKenkyuPoint[z] > KenkyuPoint[k])
			{
				return LT("<0>ﾎﾟｲﾝﾄが足りません", LT(KenkyuString[k]));
			}
			int sum = 0;
			int n = 0;
			foreach (int h in BillHuman[BillIndex])
			{
				if (h >= 0)
				{
					sum += CallKamokuNow(HumanZyumin[h], -1);
					Array.Clear(HumanPlusPara[h]);
					n++;
				}
			}
			if (n == 0)
			{
				return LT("この教室には生徒がいません。");
			}
			KenkyuPoint[k] -= ZyugyoKenkyuPoint[z];
			ZyugyoZenkaiKamoku = sum / n;
			ZyugyoKaisai[z]++;
			ZyugyoIndex = z;
			StartScene(0, z);
			return null;
		}

		/// <summary>After the lesson scene: the gains of the class's students (38).</summary>
		public static void ZyugyoKekka()
		{
			TParaHumanListMax = 0;
			foreach (int h in BillHuman[BillIndex])
			{
				if (h >= 0)
				{
					TParaHumanList[TParaHumanListMax++] = h;
				}
			}
			FormTime = 0;
			FormY = 0;
			StatusY = 0;
			ModeForm = 38;
		}
	}
}
