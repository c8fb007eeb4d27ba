using System;
using kairo.unity.ui;
using main;

namespace form
{
	// イベント: what happens as the weeks pass (transfer students, invitations, the stray dog, the
	// school events, the newspaper, study abroad, the school growing, the holidays and the end of the
	// game), the queue they wait in until the map is free, and the catch mini-game. The talks and
	// event pictures they open return through KaiwaNextAction and EventActionMode (SubForm.MenuKeys.cs).
	public partial class GameForm
	{
		// EventCall rows used here (others in use: [24], [52], [54], [57] weeks since the last
		// invitation, [58])
		private const int EcTenkou = 1;		// weeks since the last transfer student
		private const int EcGyouzi = 2;		// weeks a school event has been prepared; -2 its day is queued, -1 held
		private const int EcEnding = 3;		// 1 once the end of the game came
		private const int EcNews = 4;		// newspaper issues
		private const int EcKisetu = 5;		// 1 + the season whose school events were last proposed
		private const int EcYasumi = 6;		// the holiday (GakuenSeason 10..12) shown, 0 in term
		private const int EcNora = 7;		// weeks since the stray dog
		private const int EcSister = 8;		// weeks since the sister schools last took students

		// the events of the queue
		private const int EvTenkou = 1, EvNora = 2, EvOffer = 3, EvGyouzi = 4, EvGyouziDay = 5, EvHelp = 6,
			EvNews = 7, EvStar = 8, EvEnding = 9, EvBack = 10, EvSister = 11, EvYasumi = 12, EvHakken = 13, EvKokuhaku = 14;

		public const int EndDay = 10 * 48;			// 11年4月目 (TimeDay 0 is April of the first year): the end of the game (遊び方)
		private const int PanPrize = 10000;			// the mini-game pays this a catch

		public static int EventDay;					// the week CallEvent last looked at
		public static int[] EventQueue;				// AddEvent's events, 3 numbers each
		public static int EventQueueMax;

		/// <summary>The event state of a new game, and the tables of the events. Called by NewGamePara.</summary>
		private static void NewEvents()
		{
			NewEventTables();
			EventDay = 0;
			EventQueue = new int[3 * 32];
			EventQueueMax = 0;
			EventYesNo = -1;
			EventCaption = string.Empty;
			EventModoriForm = 0;
			SisterGoHuman = -1;
			NewsTitle = string.Empty;
			KaiwaName = string.Empty;
		}

		/// <summary>Queues event a (with b, c) to show when the map is next free; one already waiting is not queued twice.</summary>
		public static void AddEvent(int a, int b, int c)
		{
			for (int i = 0; i < EventQueueMax; i++)
			{
				if (EventQueue[i * 3] == a && EventQueue[i * 3 + 1] == b)
				{
					return;
				}
			}
			EventQueue[EventQueueMax * 3] = a;
			EventQueue[EventQueueMax * 3 + 1] = b;
			EventQueue[EventQueueMax * 3 + 2] = c;
			EventQueueMax++;
		}

		/// <summary>
		/// Runs every frame the map runs: a new week brings its events into the queue, and the first
		/// one waiting shows once no screen is open.
		/// </summary>
		public static void CallEvent()
		{
			if (EventDay != TimeDay)
			{
				EventWeek(TimeDay - EventDay);
				EventDay = TimeDay;
			}
			if (ModeForm != 0 || ModeMenu != 0 || PointerMode == 1)
			{
				return;
			}
			// the school event's day is over (its scene has closed)
			if (EventCall[EcGyouzi] == -1)
			{
				EventCall[EcGyouzi] = 0;
				if (ZyugyoPoint[ZyugyoZikkoIndex] == PanPoint)
				{
					StartPan();
				}
				else
				{
					GyouziEnd(string.Empty);
				}
				return;
			}
			if (EventQueueMax > 0)
			{
				int kind = EventQueue[0];
				int b = EventQueue[1];
				int c = EventQueue[2];
				EventQueueMax--;
				Array.Copy(EventQueue, 3, EventQueue, 0, EventQueueMax * 3);
				StartEvent(kind, b, c);
			}
		}

		/// <summary>What the weeks that have passed since the last look bring.</summary>
		private static void EventWeek(int weeks)
		{
			EventCall[EcTenkou] += weeks;
			EventCall[EcNora] += weeks;
			EventCall[EcSister] += weeks;
			EventCall[57] += weeks;
			if (TimeDay % 4 == 0)
			{
				Array.Clear(EventMonthCall);
			}
			if (TimeDay >= EndDay && EventCall[EcEnding] == 0)
			{
				EventCall[EcEnding] = 1;
				AddEvent(EvEnding, 0, 0);
			}
			// the one away (invitation or study abroad) comes back after SisterGoDayMax weeks
			if (SisterGoDayNow > 0 && (SisterGoDayNow += weeks) >= SisterGoDayMax)
			{
				SisterGoDayNow = 0;
				AddEvent(EvBack, 0, 0);
			}
			if (ZyugyoZikkoIndex >= 0 && EventCall[EcGyouzi] >= 0 && (EventCall[EcGyouzi] += weeks) >= 3)
			{
				EventCall[EcGyouzi] = -2;
				AddEvent(EvGyouziDay, 0, 0);
			}
			// a holiday brings its picture, a new season its school events
			if (GakuenSeason >= 10)
			{
				if (EventCall[EcYasumi] != GakuenSeason)
				{
					EventCall[EcYasumi] = GakuenSeason;
					AddEvent(EvYasumi, GakuenSeason, 0);
				}
			}
			else
			{
				EventCall[EcYasumi] = 0;
				if (EventCall[EcKisetu] != GakuenSeason + 1)
				{
					EventCall[EcKisetu] = GakuenSeason + 1;
					AddEvent(EvGyouzi, 0, 0);
				}
				if (EventCall[57] >= 16 && SisterGoDayNow == 0)
				{
					AddEvent(EvOffer, 0, 0);
				}
				if (EventCall[EcNora] >= 40 && Rndm(4) == 0)
				{
					AddEvent(EvNora, 0, 0);
				}
				if (EventCall[EcSister] >= 20 && SisterGoDayNow == 0)
				{
					AddEvent(EvSister, 0, 0);
				}
				if (EventCall[EcTenkou] >= 12 || TimeDay == 6)
				{
					AddEvent(EvTenkou, 0, 0);
				}
				AddEvent(EvKokuhaku, 0, 0);
			}
			if (TimeDay % 12 == 2)
			{
				AddEvent(EvNews, 0, 0);
			}
			if (TimeDay % 4 == 1)
			{
				AddEvent(EvStar, 0, 0);
			}
		}

		/// <summary>Shows event kind (b, c its arguments); one that no longer fits shows nothing.</summary>
		private static void StartEvent(int kind, int b, int c)
		{
			switch (kind)
			{
				case EvTenkou:
					Tenkou();
					break;
				case EvNora:
					Nora();
					break;
				case EvOffer:
					Offer();
					break;
				case EvGyouzi:
					Gyouzi();
					break;
				case EvGyouziDay:
					GyouziDay();
					break;
				case EvHelp:
					AddKaiwa(HelpKaiwa[b], 0);
					break;
				case EvNews:
					News();
					break;
				case EvStar:
					SchoolStarUp();
					break;
				case EvEnding:
					Ending();
					break;
				case EvBack:
					SisterBack();
					break;
				case EvSister:
					Sister();
					break;
				case EvYasumi:
					Yasumi(b);
					break;
				case EvHakken:
					Hakken(b, c);
					break;
				case EvKokuhaku:
					Kokuhaku();
					break;
			}
		}

		/// <summary>The event picture (ModeForm 25) with text, 3 lines a page; closing it runs action (EventActionMode).</summary>
		private static void OpenEvent(int picture, string caption, string text, int action)
		{
			AddKaiwa(text, 0, 0, 14, 3);
			EventCaption = caption;
			EventActionMode = action;
			EventModoriForm = 0;
			Event_init(picture);
			imgEvent[0] = AppData.GetInstance().resEvent_.img[picture];
			ModeForm = 25;
		}

		/// <summary>A talk spoken by person h.</summary>
		private static void HumanKaiwa(string text, int h, int back)
		{
			AddKaiwa(text, back, 1, 14, 4, ZyuminName[HumanZyumin[h]], HumanFace[h], HumanBody(h));
		}

		/// <summary>A student at school (not away) chosen at random, -1 when there is none.</summary>
		private static int RndmSeito()
		{
			int n = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (Seito(h))
				{
					TList[n++] = h;
				}
			}
			return n == 0 ? -1 : TList[Rndm(n)];
		}

		private static bool Seito(int h)
		{
			return HumanEnabled[h] > 0 && HumanSyurui[h] == 0 && HumanStatus[h] > 0 && HumanSisterDay[h] == 0 && HumanData[h][1] == 0;
		}

		// 転校生: a new student in the event picture; closing it shows the student (ModeForm 10 FormX 1).
		private static void Tenkou()
		{
			int z = NewZyumin(0, Rndm(2), 0);
			int h = (z < 0) ? -1 : AddHuman(z, 0);
			if (h < 0)
			{
				return;
			}
			SetClass(h, Rndm(3));
			EventCall[EcTenkou] = 0;
			HumanIndex = h;
			Calcu(SchoolGessya(2), 0);
			EventObjecMode = 1;
			OpenEvent(PicKyousitu, "転校生", LT("<0>に|転校生が来ました!!", SchoolName)
				+ LT("/<0>です。|よろしくお願いします!!", ZyuminName[z]), 2);
		}

		// ノラ犬: a student tries to lead a stray dog out; a failure costs repairs when the picture closes.
		private static void Nora()
		{
			int h = RndmSeito();
			if (h < 0)
			{
				return;
			}
			EventCall[EcNora] = 0;
			HumanIndex = h;
			EventSuccess = Rndm(2);
			EventObjecMode = 1;
			string text = LT("大変です!!|校内にノラ犬が|迷い込んで来ました!!/<0>が|ノラ犬を校門の外へ|誘導しています…/", ZyuminName[HumanZyumin[h]]);
			if (EventSuccess == 1)
			{
				text += LT("見事にノラ犬を|校門の外へ|誘導できました!!");
			}
			else
			{
				text += LT("ノラ犬に花壇を|荒らされました…|修理費 <0>", YEN(30000));
				EventNextShikin = -30000;
				EventNextShikinMode = 6;
			}
			SoundBGM = 5;
			OpenEvent(PicKoumon, "ノラ犬", text, 1);
		}

		// 進路の発見: student h names career d; the first discovery's talk ends in its explanation (KaiwaNextAction 10).
		private static void Hakken(int d, int h)
		{
			HumanKaiwa(LT("新しい進路|『<0>』を|発見しました!!", LT(DreamName[d])), h, 0);
			if (HelpTalk[10] == 0)
			{
				HelpTalk[10] = 1;
				KaiwaNextAction = 10;
			}
		}

		// 告白: a student confesses to a friend, by their 親しさ in 100 a week (a couple is left out); the
		// talk's close (KaiwaNextAction 12) runs the confession.
		private static void Kokuhaku()
		{
			int h = RndmSeito();
			if (h < 0)
			{
				return;
			}
			for (int i = 0; i < HumanMax; i++)
			{
				if (i != h && Seito(i) && HumanFriend[h][i] < 100 && Rndm(100) < HumanFriend[h][i])
				{
					KokuhakuHuman[0] = h;
					KokuhakuHuman[1] = i;
					HumanKaiwa(LT("<0>に|伝えたいことがあります…/今日こそ|この気持ちを告白します!!", Seibetu(HumanZyumin[i])), h, 0);
					KaiwaNextAction = 12;
					return;
				}
			}
		}

		// 招待状: a student is invited; the talk leads to the offer picture (KaiwaNextAction 11) with はい/いいえ.
		private static void Offer()
		{
			int h = RndmSeito();
			int n = 0;
			for (int i = 0; i < OfferName.Length; i++)
			{
				if (OfferEnabled[i] < 3)
				{
					List[n++] = i;
				}
			}
			if (h < 0 || n == 0)
			{
				return;
			}
			HumanIndex = h;
			OfferIndex = List[Rndm(n)];
			HumanKaiwa(LT("大変です!!|わたしに<0>への|出演の招待状が届きました!!/出演している間は登校できませんが、報酬がもらえるそうです。", OfferName[OfferIndex]), h, 0);
			KaiwaNextAction = 11;
		}

		// 行事: a new term's school events to choose from (KaiwaNextAction 7 → ModeForm 45).
		private static void Gyouzi()
		{
			if (ZyugyoZikkoIndex >= 0)
			{
				return;
			}
			for (int i = 0; i < ZyugyoMax; i++)
			{
				if (ZyugyoEnabled[i] == 2 && ZyugyoSyurui[i] == 1 + GakuenSeason && ZyugyoRank[i] <= SchoolStar)
				{
					AddKaiwa(LT("新しい学期が始まりました。|今学期に開催する行事を選びましょう!!/行事の準備は実行委員長の生徒が行います。行事が成功すると入学希望者が増えます。"), 0);
					KaiwaNextAction = 7;
					return;
				}
			}
		}

		// 行事当日: the leader's talk starts the event's scene (KaiwaNextAction 8).
		private static void GyouziDay()
		{
			EventCall[EcGyouzi] = -1;
			HumanKaiwa(LT("いよいよ今日は<0>の当日です!!|準備は万全です!!", ZyugyoName[ZyugyoZikkoIndex]), ZyugyoZikkoHuman, 0);
			KaiwaNextAction = 8;
		}

		/// <summary>The school event is over: text, then its effect on the applicants (KaiwaNextAction 9).</summary>
		private static void GyouziEnd(string text)
		{
			ZyugyoIndex = ZyugyoZikkoIndex;
			HumanKigae[ZyugyoZikkoHuman] = 0;
			ZyugyoZikkoIndex = -1;
			// now and then (more often at a larger school) a 実技教材 the school does not have yet
			int n = 0;
			for (int t = 0; t < SchoolAction.Length; t++)
			{
				if (SchoolAction[t] == 0)
				{
					TList[n++] = t;
				}
			}
			string kyozai = string.Empty;
			if (n > 0 && Rndm(5) < SchoolStar)
			{
				int t = TList[Rndm(n)];
				SchoolAction[t] = 1;
				kyozai = LT("/実技教材『<0>』を|手に入れました!!", ActionName[t]);
			}
			AddKaiwa(text + LT("<0>は大成功でした!!|実行委員長の<1>|おつかれさまでした。", ZyugyoName[ZyugyoIndex] + "\t" + ZyuminName[HumanZyumin[ZyugyoZikkoHuman]]) + kyozai, 0);
			KaiwaNextAction = 9;
		}

		// 校内新聞: the caption (ModeForm 15 caption 5) leads to the paper (ModeForm 35), 6 lines a page.
		private static void News()
		{
			int seito = 0;
			int top = -1;
			int best = -1;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					seito++;
					int sum = 0;
					foreach (int k in ZyuminKamokuNow[HumanZyumin[h]])
					{
						sum += k;
					}
					if (sum > best)
					{
						best = sum;
						top = h;
					}
				}
			}
			if (top < 0)
			{
				return;
			}
			int kaisai = 0;
			foreach (int k in ZyugyoKaisai)
			{
				kaisai += k;
			}
			NewsTitle = LT("<0>新聞 第<1>号", SchoolName + "\t" + ++EventCall[EcNews]);
			string text = LT("創立<0>年目 <1>月の学園", (TimeDay / 48 + 1) + "\t" + ((TimeDay / 4 % 12 + 3) % 12 + 1))
				+ "|" + LT("生徒数 <0>人", seito)
				+ "|" + LT("学園の資金 <0>", YEN(Shikin))
				+ "|" + LT("開催した行事 のべ<0>回", kaisai)
				+ "|" + LT("転校生 のべ<0>人", SchoolData[0])
				+ "|" + LT("成績トップ <0>", ZyuminName[HumanZyumin[top]]);
			if (SisterGoHuman >= 0 && SisterGoDayNow > 0)
			{
				text += "|" + LT("<0>は ただいま留守です", ZyuminName[HumanZyumin[SisterGoHuman]]);
			}
			AddKaiwa(text, 0, 0, 35, 6);
			ModeFormBack = 35;
			ModeCaption = 5;
			ModeForm = 15;
		}

		// 学校の規模: enough students and popular spots make the school grow (EventActionMode 5 explains).
		private static void SchoolStarUp()
		{
			CheckSchool();
			if (SchoolStar < 1 || SchoolStar >= StarSeito.Length || SchoolHumanMax[0] < StarSeito[SchoolStar] || SchoolSenmonMax < StarSenmon[SchoolStar])
			{
				return;
			}
			SchoolStar++;
			EventStringCenter = 1;
			OpenEvent(PicYorokobi, "学校の規模", LT("<0>の規模が|『<1>』に|なりました!!", SchoolName + "\t" + StarName[SchoolStar - 1]), 5);
		}

		// 長期休み: the picture of the holiday (the first summer's closing talks about the terms, EventActionMode 4).
		private static void Yasumi(int season)
		{
			if (season == 10)
			{
				OpenEvent(PicNatsu, "夏休み", LT("一学期が終わり、|夏休みに入りました!!|生徒たちはお休みです。"), 4);
			}
			else if (season == 11)
			{
				OpenEvent(PicFuyu, "冬休み", LT("二学期が終わり、|冬休みに入りました!!|生徒たちはお休みです。"), 0);
			}
			else
			{
				OpenEvent(PicYorokobi, "春休み", LT("一年が終わり、|春休みに入りました!!|新年度に備えましょう。"), 0);
			}
		}

		// 姉妹提携校: the sister schools take a student (ModeForm 40 → 10 FormX 2 → caption 202).
		private static void Sister()
		{
			EventCall[EcSister] = 0;
			ListMax = 0;
			for (int i = 0; i < SisterName.Length; i++)
			{
				List[ListMax++] = i;
			}
			StatusX = 0;
			FormY = 0;
			imgEvent[0] = AppData.GetInstance().resEvent_.img[PicSister];
			AddKaiwa(LT("姉妹提携校から留学生の募集が届きました!!/留学した生徒は数週間登校しませんが、姉妹校との友好が深まります。/留学させる場合は留学先を選び、下の｢留学する｣から生徒を選んで下さい。"), 40);
		}

		/// <summary>Caption 202's はい: the chosen student (HumanIndex) goes to sister school SisterIndex.</summary>
		public static void CallGoSister()
		{
			int h = HumanIndex;
			SisterGoIndex = SisterIndex;
			SisterGoHuman = h;
			SisterGoDayNow = 1;
			SisterGoDayMax = SisterWeeks;
			HumanSisterDay[h] = SisterWeeks;
			BackToHome(h);
			AddKaiwa(LT("<0>を|<1>へ|送り出しました!!/<2>週間後に帰ります。", ZyuminName[HumanZyumin[h]] + "\t" + SisterName[SisterIndex] + "\t" + (SisterWeeks - 1)), 0);
		}

		/// <summary>The person h leaves the school for a while (an invitation or study abroad).</summary>
		public static void BackToHome(int human)
		{
			PutAtHome(human);
		}

		// 帰還: the one away is back; a stay abroad adds a star of friendship, an invitation pays its
		// reward and its return scene follows the talk (KaiwaNextAction 2).
		private static void SisterBack()
		{
			int h = SisterGoHuman;
			bool abroad = HumanSisterDay[h] > 0;
			HumanSisterDay[h] = 0;
			HumanData[h][1] = 0;
			HumanData[h][4] = 0;
			SisterGoHuman = -1;
			if (abroad)
			{
				if (SisterStarNow[SisterGoIndex] < SisterStarMax[SisterGoIndex])
				{
					SisterStarNow[SisterGoIndex]++;
				}
				HumanKaiwa(LT("ただいま戻りました!!|<0>での留学はとても良い経験になりました。", SisterName[SisterGoIndex]), h, 0);
				return;
			}
			HumanKaiwa(LT("ただいま戻りました!!|出演料として|<0>を頂きました!!", YEN(OfferHousyu[SisterGoIndex])), h, 0);
			KaiwaNextShikin = OfferHousyu[SisterGoIndex];
			KaiwaNextShikinMode = 2;
			OfferIndex = SisterGoIndex;
			HumanIndex = h;
			GyouziIndex = GyouziPointIndex[14];
			KaiwaNextAction = 2;
		}

		// エンディング: the clear points of the school (ModeForm 48, three pages), recorded as the high score.
		private static void Ending()
		{
			CheckSchool();
			long gakuryoku = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					foreach (int k in ZyuminKamokuNow[HumanZyumin[h]])
					{
						gakuryoku += k;
					}
				}
			}
			Array.Clear(ClearMax);
			ClearMax[1] = SchoolGoukeiGakka;
			foreach (int[] k in SchoolNinki)
			{
				ClearMax[2] += k[0] + k[1];
			}
			ClearMax[3] = Count(KentikuEnabled, 3);
			ClearMax[4] = SchoolHakkenDream;
			for (int d = 0; d < DreamMax; d++)
			{
				ClearMax[5] += DreamNenpo[d] >= 500 ? DreamOB[d] : 0;
				ClearMax[6] += DreamNenpo[d] >= 1000 ? DreamOB[d] : 0;
			}
			ClearMax[7] = SchoolHumanMax[0] == 0 ? 0 : (int)(gakuryoku / SchoolHumanMax[0]);
			ClearMax[8] = SchoolSenmonMax;
			ClearMax[9] = SchoolSeisyunMax;
			ClearMax[10] = SchoolCouple;
			ClearMax[11] = SchoolBukatuMax;
			foreach (int k in BukatuMaxChart)
			{
				ClearMax[12] += k == 1 ? 1 : 0;
			}
			ClearPoint[0] = (int)Math.Max(0, Shikin / 10000);
			ClearPointTotal = ClearPoint[0];
			for (int i = 1; i < ClearPoint.Length; i++)
			{
				ClearPoint[i] = ClearMax[i] * ClearRate[i];
				ClearPointTotal += ClearPoint[i];
			}
			MapFieldClear[MapFieldIndex] = Math.Max(MapFieldClear[MapFieldIndex], ClearPointTotal);
			HiScoreSave();
			// a cleared game lets the speed setting change
			AppData.GetInstance().sysSave_.ints[11] = 1;
			AppData.GetInstance().SaveSystem();
			FormX = 0;
			FormUnload = 0;
			AddKaiwa(LT("おめでとうございます!!|開校から10年が経ち、|<0>は立派な学園になりました。/ここまでの学園運営の成果を、ｸﾘｱﾎﾟｲﾝﾄとして計算します。", SchoolName), 48);
		}

		/// <summary>After the tally: the game goes on.</summary>
		public static void EndingClose()
		{
			AddKaiwa(LT("ｸﾘｱﾎﾟｲﾝﾄは<0>点!!|おつかれさまでした。/この後もずっと学園の運営を続けることができます。", JG(ClearPointTotal)), 0);
		}

		private static int Count(int[] a, int least)
		{
			int n = 0;
			foreach (int v in a)
			{
				n += v >= least ? 1 : 0;
			}
			return n;
		}

		/// <summary>The records of the high score: the best clear points and the highest funds, with the school's name.</summary>
		public static void HiScoreSave()
		{
			if (ClearPointTotal > KirokuSuzi[0])
			{
				KirokuSuzi[0] = ClearPointTotal;
				KirokuName[0] = SchoolName;
				KirokuTouroku[0] = 0;
			}
			if (Shikin > KirokuSuzi[1])
			{
				KirokuSuzi[1] = Shikin;
				KirokuName[1] = SchoolName;
				KirokuTouroku[1] = 0;
			}
		}

		/// <summary>The allocation's end (caption 155's はい when points are left): the teacher keeps the points given, the rest are dropped; back to the teacher's page.</summary>
		public static void CallEndPointUp()
		{
			for (int i = 0; i < SenseiUpPoint.Length; i++)
			{
				ZyuminKamokuNow[ZyuminIndex][i] += SenseiUpPoint[i];
				SenseiUpPoint[i] = 0;
			}
			SenseiUpMax = 0;
			StatusX = Array.IndexOf(SeitoList, HumanIndex, 0, SeitoListMax);
			StatusY = 0;
			FormPageNow = 1;
			ModeForm = 10;
		}

		// パン食い競争 (ModeForm 51, run by SubForm.MainProcess): the runner passes PanMax breads, every
		// other one hung high enough to need a jump (PanJumpOn = 1); PanGet counts the catches.
		public static void StartPan()
		{
			PanMode = 0;
			PanTime = 0;
			PanAnime = 0;
			PanGet = 0;
			PanSpeed = 0;
			PanSceneX = 0;
			PanHumanX = 400;
			PanHumanY = 1200;
			PanStartX = 600;
			PanGoalX = 5600;
			PanJumpOn = 0;
			PanJumpY = 0;
			for (int i = 0; i < PanMax; i++)
			{
				PanX[i] = 1000 + 450 * i;
				PanY[i] = i % 2 == 0 ? 1180 : 1100;
				PanMoveY[i] = 0;
				PanOK[i] = 0;
			}
			FormUnload = 0;
			FormTime = 0;
			imgEvent[0] = AppData.GetInstance().resEvent_.img[PicPan];
			ModeForm = 51;
		}

		/// <summary>The mini-game is over: each catch pays PanPrize, then the school event ends.</summary>
		public static void EndPan()
		{
			FormUnload = 0;
			KaiwaNextShikin = PanGet * PanPrize;
			KaiwaNextShikinMode = 2;
			GyouziEnd(LT("パン食い競争で|パンを<0>個獲得!!|賞金 <1>を手に入れました。/", PanGet + "\t" + YEN(PanGet * PanPrize)));
		}

		/// <summary>The event picture of the event screen (loaded into imgEvent[0] by whoever opened it).</summary>
		public static void DrawEvent(Graphics g, int x, int y, int graphic)
		{
			g.DrawImage(imgEvent[0], x, y, 0, 0, 180, 80);
		}

		/// <summary>Balloon fuki of the second sheet (20x20 cells, 8 a row).</summary>
		public static void DrawFuki2(Graphics g, int x, int y, int fuki)
		{
			g.DrawImage(imgFuki2, x, y, fuki % 8 * 20, fuki / 8 * 20, 20, 20);
		}
	}
}
