using System;
using kairo.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// 学園の一年: time passes while the map runs (a week every WeekFrames frames, half that at the
	/// fast speed setting save_.ints[1] 1); TimeDay counts weeks, 4 a month and 48 a year from April.
	/// A new month pays the tuition, the salaries and the upkeep; the seasons (GakuenSeason 0 spring
	/// .. 3 winter, 10/11/12 the summer, winter and spring holidays) follow the months; the three
	/// terms end in exams (June, October, February). In March the third-years hear their careers
	/// and graduate; April brings the applicants' change, the entrance and the opening ceremony.
	/// </summary>
	public partial class GameForm
	{
		public const int WeekFrames = 40;

		// the steps of the year's ceremonies (YearEvent): which screen is open and what follows it
		private const int YearShinro = 1;		// the careers' results scene → their list (37)
		private const int YearShinroList = 2;	// the list → the graduation
		private const int YearSotugyo = 3;		// the graduation → the graduates leave
		private const int YearNinki = 4;		// the applicants' change (26) → the entrance
		private const int YearNyugaku = 5;		// the entrance → its fees, the opening ceremony
		private const int YearShigyo = 6;		// the opening ceremony → the map

		public static int YearFrame;		// frames into the week
		public static int YearEvent;		// the ceremony step running (0 none)
		private static string sceneMemo_ = "";

		/// <summary>
		/// The running game's frame, called by the map form while it is on top: the people walk,
		/// the week moves on, and the events and activities of the time go on. Nothing passes while
		/// a screen or the menu is open.
		/// </summary>
		public void YearStep()
		{
			if (ModeMenu != 0 || ModeForm != 0)
			{
				return;
			}
			if (PointerMode == 2)
			{
				Track();
			}
			HumanStep();
			if (++YearFrame >= (apdat_.save_.ints[1] == 1 ? WeekFrames / 2 : WeekFrames))
			{
				YearFrame = 0;
				NextWeek();
			}
			CallEvent();
			RunActivity();
		}

		// 追跡 (PointerMode 2): the pointer stays on the person; ok or back ends it
		private void Track()
		{
			if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(4194304))
			{
				PointerMode = 0;
				PointerHuman = -1;
				return;
			}
			int o = HumanObjec[PointerHuman];
			PointerX = ObjecX[o] + 8;
			PointerY = ObjecY[o] + 12;
		}

		/// <summary>A week passes: the budget's periods, the month's payments, the season, study, exams and the year's ceremonies.</summary>
		private static void NextWeek()
		{
			TimeDay++;
			int week = TimeDay % 4;
			int month = TimeDay / 4 % 12;
			ClearSyusi(2);
			if (week == 0)
			{
				ClearSyusi(1);
				if (month == 0)
				{
					ClearSyusi(0);
				}
				Payday(month);
			}
			Season(month, week);
			Study();
			if (week == 2 && (month == 2 || month == 6 || month == 10))
			{
				StartSiken();
			}
			else if (week == 0 && month == 11)
			{
				StartShinro();
			}
			else if (week == 0 && month == 0)
			{
				StartNewYear();
			}
		}

		// a new budget period (0 year, 1 month, 2 week) starts empty
		private static void ClearSyusi(int period)
		{
			foreach (int[][] row in SyusiList)
			{
				row[0][period] = 0;
				row[1][period] = 0;
			}
		}

		// 月初め: tuition (学費) from the students at school, the teachers' salaries (人件費), the upkeep of the buildings (維持費)
		private static void Payday(int month)
		{
			long tuition = 0;
			long salary = 0;
			long upkeep = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					tuition += SchoolGessya(0);
				}
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 1)
				{
					salary += ZyuminKyuyo[HumanZyumin[h]];
				}
			}
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] > 0)
				{
					upkeep += KentikuIzihi[BillKentiku[b]];
				}
			}
			Calcu(tuition, 0);
			Calcu(-salary, 5);
			Calcu(-upkeep, 4);
			AddMessage(0, 0, MyFormBase.LT("<0>月になりました", (month + 3) % 12 + 1));
			AddMessage(0, 0, MyFormBase.LT("学費 <0>", MyFormBase.YEN(tuition)) + " " + MyFormBase.LT("人件費 <0>", MyFormBase.YEN(salary))
				+ " " + MyFormBase.LT("維持費 <0>", MyFormBase.YEN(upkeep)));
		}

		/// <summary>Money a student pays: 0 the monthly tuition (more for each course challenge passed), 1 the entrance fee, 2 the transfer fee.</summary>
		public static int SchoolGessya(int kind)
		{
			return (kind == 0) ? 30000 + KadaiGessya() : (kind == 1) ? 100000 : 50000;
		}

		// the season of the month and week; the students stay at home in the holidays
		private static void Season(int month, int week)
		{
			int season = month / 3;
			if (month == 4)
			{
				season = 10;
			}
			else if (month == 8 && week == 3)
			{
				season = 11;
			}
			else if (month == 11 && week >= 2)
			{
				season = 12;
			}
			if (season != GakuenSeason && season >= 10)
			{
				AddMessage(0, 0, MyFormBase.LT(season == 10 ? "夏休みです" : season == 11 ? "冬休みです" : "春休みです"));
			}
			GakuenSeason = season;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0 && HumanStatus[h] == (season >= 10 ? 1 : -1))
				{
					HumanStatus[h] = -HumanStatus[h];
				}
			}
		}

		// a week at school: every student gains a point in a subject (two with a teacher at school),
		// and those without a class take a free seat
		private static void Study()
		{
			int gain = (SchoolHumanMax[1] > 0) ? 2 : 1;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] == 0 || HumanSyurui[h] != 0)
				{
					continue;
				}
				if (HumanClass[h] % 10 == 0)
				{
					SetClass(h, HumanClass[h] / 10);
				}
				int z = HumanZyumin[h];
				int s = Rndm(5);
				if (HumanStatus[h] > 0)
				{
					ZyuminKamokuNow[z][s] = Math.Min(Math.Max(ZyuminKamokuMax[z][s], ZyuminKamokuNow[z][s]), ZyuminKamokuNow[z][s] + gain);
				}
			}
		}

		// ---------------------------------------------------------------
		// 試験: a talk announces it, its close (KaiwaNextAction 4) shows the results (22), their
		// close keeps the ranks as the previous ones.
		// ---------------------------------------------------------------

		private static void StartSiken()
		{
			int term = TimeDay / 4 % 12 / 4 + 1;
			AddKaiwa(MyFormBase.LT("<0>学期の期末試験が行われました!!|結果を発表します。", term), 0);
			KaiwaNextAction = 4;
		}

		/// <summary>
		/// The exam sequence: from the announcement it marks the students (Siken) and opens the
		/// results (22); from the results it keeps everyone's ranks (ZyuminZenkaiZyuni) and closes.
		/// </summary>
		public static void CallSikenNext()
		{
			if (ModeForm != 22)
			{
				Siken();
				StatusX = 0;
				StatusY = 0;
				FormY = 0;
				FormTime = 0;
				ModeForm = 22;
				return;
			}
			SikenRank();
			CheckSchool();
			StatusX = 20;
			ModeForm = 13;
		}

		/// <summary>
		/// Marks an exam: every student scores their subject score ±10 (0..100) in each subject
		/// (ZyuminTestTen); the school's subject averages (SchoolKamokuTest [0], the last ones to [1])
		/// and its average total and national rank join the history (SchoolSeiseki, SchoolRank).
		/// </summary>
		private static void Siken()
		{
			int n = 0;
			int[] sum = new int[5];
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					int z = HumanZyumin[h];
					for (int s = 0; s < 5; s++)
					{
						ZyuminTestTen[z][s] = Math.Clamp(ZyuminKamokuNow[z][s] + Rndm(21) - 10, 0, 100);
						sum[s] += ZyuminTestTen[z][s];
					}
					n++;
				}
			}
			int total = 0;
			for (int s = 0; s < 5; s++)
			{
				SchoolKamokuTest[s][1] = SchoolKamokuTest[s][0];
				SchoolKamokuTest[s][0] = (n > 0) ? sum[s] / n : 0;
				total += SchoolKamokuTest[s][0];
			}
			Array.Copy(SchoolSeiseki, 0, SchoolSeiseki, 1, SchoolSeiseki.Length - 1);
			Array.Copy(SchoolRank, 0, SchoolRank, 1, SchoolRank.Length - 1);
			SchoolSeiseki[0] = total;
			SchoolRank[0] = (n > 0) ? 1 + (500 - total) * 199 / 500 : 0;
		}

		// each student's rank in the total (0) and in each subject (1..5): 1 + those who scored more
		private static void SikenRank()
		{
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] == 0 || HumanSyurui[h] != 0)
				{
					continue;
				}
				for (int p = 0; p < 6; p++)
				{
					int rank = 1;
					for (int o = 0; o < HumanMax; o++)
					{
						if (HumanEnabled[o] > 0 && HumanSyurui[o] == 0 && TestScore(HumanZyumin[o], p) > TestScore(HumanZyumin[h], p))
						{
							rank++;
						}
					}
					ZyuminZenkaiZyuni[HumanZyumin[h]][p] = rank;
				}
			}
		}

		// a resident's last exam score: p 0 the total, 1..5 a subject
		private static int TestScore(int z, int p)
		{
			if (p > 0)
			{
				return ZyuminTestTen[z][p - 1];
			}
			int t = 0;
			for (int s = 0; s < 5; s++)
			{
				t += ZyuminTestTen[z][s];
			}
			return t;
		}

		// ---------------------------------------------------------------
		// 卒業: the third-years' career exam (pass by the predicted rate), their results scene
		// (SceneMode 11) and list (37), the graduation (SceneMode 4); the graduates then leave.
		// ---------------------------------------------------------------

		private static void StartShinro()
		{
			ListGraduates();
			if (ListMax == 0)
			{
				return;
			}
			int pass = 0;
			for (int i = 0; i < ListMax; i++)
			{
				int h = List[i];
				int d = HumanDream[h];
				HumanGokakuDream[h] = (DreamPoint[d] > 0 && Rndm(100) < CallHumanDreamPer(h, d, 0)) ? 1 : 0;
				pass += HumanGokakuDream[h];
			}
			SchoolZenkaiGokakuPer = pass * 100 / ListMax;
			Array.Clear(DreamTempOB);
			YearEvent = YearShinro;
			StartScene(1, GyouziShinro);
		}

		// List: the third-years
		private static void ListGraduates()
		{
			ListMax = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0 && HumanClass[h] / 10 == 2)
				{
					List[ListMax++] = h;
				}
			}
		}

		// the graduates leave: their careers (DreamOB), the school's graduates and its 進学率
		private static void Graduate()
		{
			ListGraduates();
			int singaku = 0;
			for (int i = 0; i < ListMax; i++)
			{
				int h = List[i];
				if (HumanGokakuDream[h] == 1)
				{
					DreamOB[HumanDream[h]]++;
					singaku += (DreamSyurui[HumanDream[h]] == 1) ? 1 : 0;
				}
				DelHuman(h);
			}
			SchoolSotugyoMax += ListMax;
			SchoolSingakuPer = (ListMax > 0) ? singaku * 100 / ListMax : 0;
			AddMessage(0, 0, MyFormBase.LT("<0>人が卒業しました", ListMax));
		}

		// ---------------------------------------------------------------
		// 新年度: the students move up a grade, the year's change of the applicants shows (26), and
		// its close enrols the new students for the entrance ceremony.
		// ---------------------------------------------------------------

		private static void StartNewYear()
		{
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					SetClass(h, Math.Min(2, HumanClass[h] / 10 + 1));
				}
			}
			Array.Clear(BillRaikyaku);
			int sum = 0;
			for (int i = 0; i < 8; i++)
			{
				sum += SchoolNinki[i % 4][i / 4];
			}
			SchoolKakoNinki = sum;
			NinkiYear();
			TopUpCandidates();
			AddMessage(0, 0, MyFormBase.LT("創立<0>年目の春です", TimeDay / 48 + 1));
			YearEvent = YearNinki;
			HenkaBackForm = 0;
			FormTime = 0;
			FormUnload = 0;
			ModeForm = 26;
		}

		// the year's change of the applicants per course (ご近所 文化系 体育系 進学派): the buildings, the
		// facilities' levels, the students' 運動, the exams and careers, and chance
		private static void NinkiYear()
		{
			int bills = 0;
			for (int b = 0; b < BillMax; b++)
			{
				bills += BillEnabled[b] > 0 ? 1 : 0;
			}
			int levels = 0;
			for (int k = 0; k < KentikuMax; k++)
			{
				levels += (KentikuPointMax[KentikuPoint[k]] > 0) ? KentikuLevel[k] - 1 : 0;
			}
			int athletics = 0;
			for (int h = 0; h < HumanMax; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					athletics += ZyuminSeikakuLevel[HumanZyumin[h]][1];
				}
			}
			int[] up = { bills / 4, levels * 2, (SchoolHumanMax[0] > 0) ? athletics / SchoolHumanMax[0] / 20 : 0,
				(SchoolSeiseki[0] - 250) / 25 + SchoolZenkaiGokakuPer / 25 };
			for (int i = 0; i < 8; i++)
			{
				NinkiHenka[i % 4][i / 4] += up[i % 4] + Rndm(5) - 2;
			}
		}

		// the teacher candidates are made up to CandidateMax again
		private static void TopUpCandidates()
		{
			int n = 0;
			for (int z = 0; z < ZyuminMax; z++)
			{
				n += (ZyuminEnabled[z] == 2 && ZyuminSyurui[z] == 1) ? 1 : 0;
			}
			for (; n < CandidateMax; n++)
			{
				NewZyumin(1, Rndm(2), Rndm(4));
			}
		}

		/// <summary>
		/// A school event's change of the applicants (NinkiHenka, shown by 26): for each course c
		/// (arguments 4c+1..4c+4) the boys' and girls' change, and the applicants up to which a rise
		/// applies (0: no limit).
		/// </summary>
		public static void CallNinkiUp(int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, int a10, int a11, int a12, int a13, int a14, int a15, int a16)
		{
			int[] a = { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16 };
			for (int c = 0; c < 4; c++)
			{
				for (int g = 0; g < 2; g++)
				{
					int v = a[c * 4 + g];
					int cap = a[c * 4 + 2 + g];
					if (v > 0 && cap > 0)
					{
						v = Math.Clamp(cap - SchoolNinki[c][g], 0, v);
					}
					NinkiHenka[c][g] += v;
				}
			}
		}

		/// <summary>The applicants' change (26) closes: it joins SchoolNinki; at the new year the new students enrol.</summary>
		public static void NinkiEnd()
		{
			for (int i = 0; i < 8; i++)
			{
				SchoolNinki[i % 4][i / 4] += NinkiHenka[i % 4][i / 4];
				NinkiHenka[i % 4][i / 4] = 0;
			}
			FormUnload = 0;
			ModeForm = HenkaBackForm;
			KeyTime = -999;
			if (YearEvent == YearNinki)
			{
				Nyugaku();
			}
		}

		/// <summary>
		/// The new students: a tenth of the applicants (as many as the school has room for), each of
		/// a course and gender drawn by the applicants' numbers, come to the entrance ceremony
		/// (List, ListMax).
		/// </summary>
		private static void Nyugaku()
		{
			int sum = 0;
			for (int i = 0; i < 8; i++)
			{
				sum += SchoolNinki[i % 4][i / 4];
			}
			int room = Math.Min(Array.FindAll(HumanEnabled, e => e == 0).Length, Array.FindAll(ZyuminEnabled, e => e == 0).Length);
			int n = Math.Min(sum / 10, Math.Min(room, ObjecEnabled.Length - Array.FindAll(ObjecEnabled, e => e != 0).Length));
			ListMax = 0;
			for (int i = 0; i < n; i++)
			{
				int r = Rndm(sum);
				int c = 0;
				while (r >= SchoolNinki[c % 4][c / 4])
				{
					r -= SchoolNinki[c % 4][c / 4];
					c++;
				}
				int z = NewZyumin(0, c / 4, 0);
				Course(z, c % 4);
				List[ListMax++] = AddHuman(z, 0);
			}
			YearEvent = YearNyugaku;
			StartScene(1, GyouziNyugaku);
		}

		// a new student's course shows: 文化系 人気, 体育系 運動, 進学派 頭脳 and the subjects
		private static void Course(int z, int course)
		{
			if (course > 0)
			{
				ZyuminSeikakuLevel[z][3 - course] += 15;
			}
			if (course == 3)
			{
				for (int s = 0; s < 5; s++)
				{
					ZyuminKamokuNow[z][s] += 10;
				}
			}
		}

		// ---------------------------------------------------------------
		// 場面 (34)
		// ---------------------------------------------------------------

		/// <summary>
		/// Starts a scene (ModeForm 34, run by SubForm.RunScene): kind 0 the lesson or school event
		/// index (ZyugyoIndex; a lesson, ZyugyoSyurui 0, in the class room BillIndex: SceneMode 6, an
		/// event: 10), 1 the ceremony index (GyouziIndex; GyouziScene gives its SceneMode), 2 the
		/// course challenge index of HumanIndex (KadaiIndex; SceneMode 12).
		/// </summary>
		public static void StartScene(int kind, int index)
		{
			ZyugyoIndex = (kind == 0) ? index : -1;
			GyouziIndex = (kind == 1) ? index : -1;
			KadaiIndex = (kind == 2) ? index : -1;
			SceneMode = (kind == 1) ? GyouziScene[index] : (kind == 2) ? 12 : (ZyugyoSyurui[index] == 0) ? 6 : 10;
			SceneGraph = (kind == 1) ? GyouziGraph[index] : (kind == 2) ? 6 : (ZyugyoSyurui[index] == 0) ? 7 : 9;
			OpenSceneForm();
			SceneTimeNow = (kind == 1) ? 0 : 1;
			SceneTimeMax = (kind == 1) ? 0 : (kind == 2) ? 120 : 100;
			SceneKouchoLeft = (SceneMode == 1 || SceneMode == 2 || SceneMode == 4) ? 1 : 0;
			SceneArchLeft = (SceneMode == 1) ? 1 : 0;
			SceneArchRight = (SceneMode == 4) ? 1 : 0;
			SceneStringTime = -1;
			SetSceneStringMemo((kind == 1) ? MyFormBase.LT("<0>が始まりました", MyFormBase.LT(GyouziName[index])) : "");
			if (SceneMode == 2)
			{
				Shigyo();
			}
		}

		/// <summary>The scene screen (34) on SceneMode and SceneGraph, cleared: no walkers, the clock and the caption at their start.</summary>
		private static void OpenSceneForm()
		{
			SceneTime = 0;
			SceneTimeNow = 0;
			SceneTimeMax = 0;
			SceneCount = 0;
			SceneGokaku = 0;
			SceneHome = -1;
			SceneKouchoLeft = 0;
			SceneKouchoRight = 0;
			SceneArchLeft = 0;
			SceneArchRight = 0;
			SceneZenmenHumanY = 0;
			Array.Fill(SceneSpot, -1);
			HumanRange = 30;
			HumanSceneMax = 0;
			for (int i = 0; i < HumanSceneX.Length; i++)
			{
				HumanSceneX[i] = 0;
				HumanSceneY[i] = 0;
				HumanSceneHuman[i] = -1;
				HumanSceneMode[i] = 0;
				HumanSceneTime[i] = 0;
				HumanSceneAnime[i] = 3;
				HumanSceneWalk[i] = 0;
				HumanSceneSpeed[i] = 8;
				HumanSceneDegree[i] = 0;
				HumanSceneDirecAnime[i] = 0;
				HumanSceneSpot[i] = -1;
				HumanSceneFukiIndex[i] = 0;
				HumanSceneFukiMode[i] = 0;
				HumanSceneFukiPlus[i] = 0;
				HumanSceneFukiTime[i] = 0;
				HumanSceneFukiY[i] = 0;
				HumanSceneHeartTime[i] = 0;
				Array.Clear(HumanSceneUpTime[i]);
			}
			Array.Clear(ZyugyoUpKenkyu);
			Array.Clear(ZyugyoUpTime);
			SceneStringMode = 0;
			EventStringCenter = 1;
			imgEvent[0] = AppData.GetInstance().resEvent_.img[SceneGraph];
			FormTime = 0;
			FormUnload = 0;
			ModeMenu = 0;
			ModeForm = 34;
		}

		// 始業式: up to five students come forward to speak, one at a spot, and leave (SubForm.Scene.cs)
		private static void Shigyo()
		{
			for (int h = 0; h < HumanMax && HumanSceneMax < 5; h++)
			{
				if (HumanEnabled[h] > 0 && HumanSyurui[h] == 0)
				{
					int a = HumanSceneMax++;
					HumanSceneX[a] = -a * 300;
					HumanSceneY[a] = 1400;
					HumanScenePX[a] = HumanSceneX[a];
					HumanScenePY[a] = HumanSceneY[a];
					HumanSceneHuman[a] = h;
					HumanSceneFaceG[a] = ZyuminFace[HumanZyumin[h]];
					HumanSceneBodyG[a] = ZyuminBody[HumanZyumin[h]];
					HumanSceneWalk[a] = Rndm(16);
				}
			}
		}

		/// <summary>
		/// Called every frame of the scene screen (34) before it runs: the opening ceremony (which
		/// the scene itself never ends) is over once every speaker has left; a challenge's result is
		/// decided (KadaiKekka) when its scene is over.
		/// </summary>
		public static void SceneCheck()
		{
			if (SceneMode == 2 && FormUnload == 0 && FormTime >= 75)
			{
				int left = 0;
				for (int a = 0; a < HumanSceneMax; a++)
				{
					left += (HumanSceneMode[a] == 10 && HumanSceneX[a] / 10 > 220) ? 1 : 0;
				}
				if (left == HumanSceneMax)
				{
					FormUnload = 1;
					SetSceneStringMemo(MyFormBase.LT("<0>が終了しました", MyFormBase.LT(GyouziName[GyouziIndex])));
				}
			}
			if (KadaiIndex >= 0 && FormUnload == 1 && SceneCount == 0)
			{
				KadaiKekka();
			}
		}

		/// <summary>
		/// The scene screen (34) closes (once it set FormUnload): a ceremony of the year goes on to
		/// its next step, a lesson shows its gains (ZyugyoKekka, 38), a challenge its result
		/// (KadaiEnd), a club's departure the lovers' lunch (BukatuBentou); otherwise back to the map.
		/// </summary>
		public static void SceneEnd()
		{
			FormUnload = 0;
			ModeForm = 0;
			KeyTime = -999;
			if (KadaiIndex >= 0)
			{
				KadaiEnd();
				return;
			}
			if (ZyugyoIndex >= 0 && SceneMode == 6)
			{
				ZyugyoKekka();
				return;
			}
			if (SceneMode == 19 && BukatuBentou())
			{
				return;
			}
			ZyugyoIndex = -1;
			GyouziIndex = -1;
			int step = YearEvent;
			YearEvent = 0;
			if (step == YearShinro)
			{
				ListGraduates();
				StatusY = 0;
				FormY = 0;
				YearEvent = YearShinroList;
				ModeForm = 37;
			}
			else if (step == YearSotugyo)
			{
				Graduate();
			}
			else if (step == YearNyugaku)
			{
				Calcu((long)ListMax * SchoolGessya(1), 0);
				AddMessage(0, 0, MyFormBase.LT("新入生<0>人が入学しました", ListMax));
				YearEvent = YearShigyo;
				StartScene(1, GyouziShigyo);
			}
		}

		/// <summary>The careers' results (37) close: the graduation ceremony of the third-years.</summary>
		public static void ShinroEnd()
		{
			ModeForm = 0;
			KeyTime = -999;
			ListGraduates();
			YearEvent = YearSotugyo;
			StartScene(1, GyouziSotugyo);
		}

		/// <summary>The scene caption (a '|' breaks the line).</summary>
		public static void SetSceneStringMemo(string s)
		{
			sceneMemo_ = s;
		}

		public static string GetSceneStringMemo()
		{
			return sceneMemo_.Replace("|", "\n");
		}

		// ---------------------------------------------------------------
		// 表示
		// ---------------------------------------------------------------

		/// <summary>An amount in digit sprites ending at x (style a).</summary>
		public static void DrawMoneyImage(Graphics g, int x, int y, int value, int a, int b)
		{
			DrawYen(g, x, y, value, 0, b, a);
		}

		/// <summary>A vertical scroll bar at x, y of height h: the thumb at pos of max (a: its width).</summary>
		public static void DrawScrollBarY(Graphics g, int x, int y, int h, int a, int pos, int max)
		{
			int th = Math.Max(6, h / Math.Max(1, max));
			g.SetColor(220, 220, 220);
			g.FillRect(x, y, 2 + a, h);
			g.SetColor(60, 100, 200);
			g.FillRect(x, y + ((max > 1) ? (h - th) * pos / (max - 1) : 0), 2 + a, th);
		}

		/// <summary>The studying figure (a 32x32 cell of imgGariben, four frames).</summary>
		public static void DrawGariben(Graphics g, int x, int y, int frame)
		{
			g.DrawImage(imgGariben, x, y, frame % 4 * 32, 0, 32, 32);
		}

		/// <summary>The date and the funds over the map, and the people walking on it.</summary>
		public static void DrawYear(Graphics g)
		{
			DrawHumans(g);
			g.SetColor(40, 30, 20);
			g.FillRect(0, GameHeight - 16, GameWidth, 16);
			g.SetColor(255, 255, 255);
			g.DrawString(MyFormBase.LT("<0>年目", TimeDay / 48 + 1) + MyFormBase.LT("<0>月", (TimeDay / 4 % 12 + 3) % 12 + 1) + MyFormBase.LT("<0>週", TimeDay % 4 + 1), 4, GameHeight - 15);
			g.DrawString(MyFormBase.LT("資金 <0>", MyFormBase.YEN(Shikin)), GameWidth - 4, GameHeight - 15, Graphics.RIGHT);
		}
	}
}
