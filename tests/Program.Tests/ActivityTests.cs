using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using form;
using java.io;
using kairo.unity.util;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// Research, items, challenges and the refusals. Each test saves a new game, sets the school up in
	/// that save (and no week passes while it plays: the school's events stay away), plays it on from
	/// 続きから and saves, then reads what the game left in the save.
	/// </summary>
	public class ActivityTests
	{
		private const string NewGame = "form:TitleForm wait:ﾌﾚﾝﾄﾞ登録 back 2 wait:ゲーム開始 down 2 down 2 down 2 down 2 ok 2"
			+ " wait:ｸﾘｱﾎﾟｲﾝﾄ ok 2 wait:次へ進む down 2 down 2 down 2 ok form:GameForm 3";
		// from the main menu on its first entry: ｼｽﾃﾑ → セーブ
		internal const string Save = " up 3 ok 3 ok wait:ゲームセーブ完了 ok 3";
		// 続きから; and the main menu (saved on ｼｽﾃﾑ) on its first entry
		internal const string Resume = "form:TitleForm form:FriendForm back form:SubForm 3 ok form:GameForm";
		private const string Continue = Resume + " ok 3 wait:ﾏｯﾌﾟ down 3";
		// from the main menu's first entry: 建築 → the 施設 entry the moves {0} reach → placed at the pointer (past the
		// one-time placing talk), back on the map; the pointer stays on it (soft1 opens the menu)
		internal const string Build = "ok 5 right 2 right 2 {0} ok wait:会話ウィンドウ ok 2 ok 2 ok 2 ok 2 form:GameForm ok back 2 back form:GameForm 3";

		// the pages of a talk (key 64: the debug build's ok, which does nothing on the map)
		internal const string Talk = " key:64 20 key:64 20 key:64 20 key:64 20 key:64 20 key:64 20 form:GameForm";
		// the one-time talk of the challenges' screen, three pages
		internal const string Help = " wait:ます。 3 ok 3 wait:アップしていきます。 3 ok 3 wait:役立ちます。 3 ok 3";

		private static readonly object game_ = new object();

		/// <summary>
		/// A new game, saved, set up by edit, played on by steps (from the main menu's first entry back
		/// to it) and saved; returns the save and what was drawn.
		/// </summary>
		internal static (string save, string output) PlayOn(Action edit, string steps)
		{
			string save = Play.NewSave();
			Assert.Equal(0, Play.Run(save, NewGame + " ok 3" + Save).exit);
			return (save, Again(save, edit, Continue + " " + steps + Save));
		}

		/// <summary>The save set up again by edit and played on by steps (from the title); returns what was drawn.</summary>
		internal static string Again(string save, Action edit, string steps)
		{
			Game(save, () =>
			{
				GameForm.YearFrame = -10000;
				edit();
			}, true);
			var (exit, output) = Play.Run(save, steps, "--show each --frames 1 --debug");
			Assert.Equal(0, exit);
			return output;
		}

		/// <summary>GameForm's state from the game save of save (store 0 record 1) for use; written back when write.</summary>
		internal static void Game(string save, Action use, bool write)
		{
			lock (game_)
			{
				string record = Path.Combine(save, "rs0", "1.bin");
				InputStream stream = new InputStream(File.ReadAllBytes(record));
				byte[] head = StreamUtil.Read(stream, true);
				GameForm.LoadGame(StreamUtil.Read(stream, true));
				byte[] rest = StreamUtil.Read(stream, true);
				use();
				if (write)
				{
					OutputStream os = new OutputStream();
					StreamUtil.Write(os, head, true);
					StreamUtil.Write(os, GameForm.WriteGame(), true);
					StreamUtil.Write(os, rest, true);
					File.WriteAllBytes(record, os.ToByteArray());
				}
			}
		}

		// the last (or first) frame that draws text
		internal static string Frame(string output, string text, bool last = true)
		{
			int at = last ? output.LastIndexOf(text, StringComparison.Ordinal) : output.IndexOf(text, StringComparison.Ordinal);
			Assert.True(at >= 0, text);
			int start = output.LastIndexOf("== frame", at, StringComparison.Ordinal);
			int end = output.IndexOf("== frame", at, StringComparison.Ordinal);
			return output.Substring(start, (end < 0 ? output.Length : end) - start);
		}

		[Fact]
		public void AResearchRunsToItsEnd_ThenItsFacilityCanBeBuilt_AndTheClubsOpen()
		{
			// 運営 → 生徒会室 → 部室の建設 → はい → はい; half way the main menu; its end (32) closed;
			// 運営 again
			var (save, output) = PlayOn(() => { }, "down 3 ok 3 ok 3 wait:部室の建設 ok 3 ok 3 ok 3 form:GameForm 150 ok 3 back 3"
				+ " wait:研究完了 ok 3 form:GameForm ok 3 ok 3 back 3 up 3");
			Assert.Contains("研究費は 200,000円 です", output);
			Assert.Matches(@"\n\d+,\d+ [1-9]\d%\n", Frame(output, "部室の建設\n"));
			string done = Frame(output, "新しい施設の研究完了");
			Assert.Contains(" 部室\n", done);
			Assert.Contains("建設可能になりました", done);
			Assert.Contains("部活動", Frame(output, "ｱｲﾃﾑ制作"));
			Game(save, () =>
			{
				Assert.Equal(5000000 - 200000, GameForm.Shikin);
				Assert.Equal(3, GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]]);
				Assert.Equal(0, GameForm.KenkyuNow);
			}, false);
		}

		[Fact]
		public void AnItemMadeIsOwned_AndItsUseFiresTheStudentUp()
		{
			// 運営 → ｱｲﾃﾑ制作 → 栄養ドリンク → 制作する; made; 一覧 → 生徒一覧 → the first student → ok (使う)
			var (save, output) = PlayOn(() =>
			{
				GameForm.SchoolStar = 3;
				GameForm.SchoolMakeItem = 1;
				GameForm.KenkyuPoint = new int[] { 100, 100, 100 };
			}, "down 3 ok 3 down 3 ok 3 right 3 ok 3 wait:出来ます。 3 ok 3 form:GameForm ok 3 down 3 down 3 ok 3 ok 3 ok 3 ok 3"
				+ " ok 3 wait:燃えています 30 ok 3 back 3 back 3 ok 3 up 3 up 3 up 3");
			Assert.Contains("栄養ドリンクの制作開始", output);
			Assert.Contains("が出来ます。", output);
			string use = Frame(output, "アイテム使用 1/1");
			Assert.Contains("栄養ドリンク", use);
			Assert.Contains("1個", use);
			// the student's page shows the fire round the student after the use, not before
			Assert.DoesNotContain("other_02_fire", Frame(output, "生徒の情報", false));
			Assert.Contains("やる気に燃えています!!", output);
			Assert.Contains("other_02_fire", Frame(output, "生徒の情報"));
			Game(save, () =>
			{
				Assert.Equal(new[] { 100, 100, 80 }, GameForm.KenkyuPoint);
				Assert.Equal(0, GameForm.ItemMakeNow);
				Assert.Equal(0, GameForm.ItemHave[1]);
				Assert.Equal(6 * 3, GameForm.HumanFireNow[0]);
			}, false);
		}

		[Fact]
		public void AChallengePassedRaisesTheTuition_AndOneFailedGivesResearchPoints()
		{
			// the first student: 国語 (普通科's subject) 100, 数学 (理数科's) 0 at 理数科's level 4
			// 校内 → 課題挑戦 (its help talk) → 普通科 → the student → 挑戦; the result (25) and the talk;
			// again with 理数科; 校内 → 学校情報
			int tuition = 0;
			var (save, output) = PlayOn(() =>
			{
				GameForm.ZyuminKamokuNow[0][0] = 100;
				GameForm.ZyuminKamokuNow[0][1] = 0;
				GameForm.KadaiLevelNow[1] = 4;
				// every career known: the pass discovers none (no talk of its own)
				Array.Fill(GameForm.DreamPoint, 1);
				GameForm.EventMonthCall[8] = 0;
				GameForm.EventMonthCall[9] = 1;
				tuition = GameForm.SchoolGessya(0);
			}, "down 3 down 3 ok 3 ok 3" + Help + " ok 3 ok 3 wait:合格です!! 3 ok 3 wait:合格しました!! 20 ok 3" + Talk
				+ " ok 3 ok 3 ok 3 down 3 ok 3 ok 3 wait:不合格でした 3 ok 3 wait:不合格でした… 20 ok 3" + Talk
				+ " ok 3 ok 3 down 3 down 3 ok 3 wait:学校情報 3 back 3 ok 3 up 3 up 3");
			Assert.Contains("100,000円 で挑戦します", output);
			Assert.Contains("おめでとう!!合格です!!", output);
			Assert.Contains("『漢字検定』に\n", output);
			// 理数科 at level 4: 150,000円 and 50% a level more
			Assert.Contains("375,000円 で挑戦します", output);
			Assert.Contains("『国際科学賞』は\n", output);
			Game(save, () =>
			{
				Assert.Equal(2, GameForm.KadaiLevelNow[0]);
				Assert.Equal(4, GameForm.KadaiLevelNow[1]);
				// the monthly tuition a student pays, 1,000円 more (学校情報 shows it)
				Assert.Equal(tuition + 1000, GameForm.SchoolGessya(0));
				Assert.Contains((tuition + 1000).ToString("N0", CultureInfo.InvariantCulture) + "円/月", Frame(output, "学校情報"));
				Assert.Equal(5000000 - 100000 - 375000, GameForm.Shikin);
				// the consolation of 理数科 (学問): 10 to 15, and 5 more with 40 or fewer
				Assert.InRange(GameForm.KenkyuPoint[0], 15, 20);
			}, false);
		}

		[Fact]
		public void AClubJoinedEntersATournament_AndItsPlaceIsBooked()
		{
			// 野球部 set up, the club room researched, an 入部届; 部室 built; 運営 → 部活動 → この部にする;
			// 一覧 → 生徒一覧 → the student → 入部届 → 入部する; 運営 → 部活動 → 大会に出場 (the departure)
			var (save, output) = PlayOn(() =>
			{
				GameForm.BukatuEnabled[1] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] = 3;
				GameForm.ItemHave[3] = 1;
				GameForm.ZyuminKamokuNow[0] = new int[] { 20, 20, 20, 20, 20 };
			}, string.Format(Build, "down 2 right 2 down 2 left 2 down 2")
				+ " soft1 wait:建築 3 down 3 ok 3 down 3 down 3 ok 5 ok wait:ました。 20 ok 5 back 5"
				+ " soft1 5 down 3 down 3 ok 3 ok 3 ok 3 ok 3 ok 5 ok wait:入部しました!! 30 ok 5 back 5 back 5 form:GameForm 5"
				+ " soft1 5 up 3 up 3 ok 3 ok 5 ok wait:大会に出発しました 300 ok 5 form:GameForm 5 soft1 3 up 3");
			Assert.Contains("部室を野球部の部室にし", output);
			Assert.Contains("野球部に入部しました!!", output);
			Assert.Contains("野球部員 1人が", Frame(output, "大会に出発しました"));
			Assert.Contains("野球部 遠征中", output);
			// two weeks on (and their events looked at): the return, and the result
			output = Again(save, () =>
			{
				GameForm.TimeDay += 2;
				GameForm.EventDay = GameForm.TimeDay;
			}, Resume + " wait:大会から帰ってきました 460 ok wait:これまでで最高の成績で 20 ok 5 form:GameForm 5 soft1 3 down 3" + Save);
			Assert.Contains("野球部員 1人が", Frame(output, "大会から帰ってきました"));
			// 16 less the members' strength (a total of 100: 3) less up to 3
			int rank = int.Parse(Regex.Match(Frame(output, "野球部の大会の結果は"), @"(\d+)位でした!!").Groups[1].Value);
			Assert.InRange(rank, 10, 13);
			Game(save, () =>
			{
				Assert.Equal(rank, GameForm.BukatuMaxChart[1]);
				Assert.Equal(0, GameForm.BukatuEnsei);
				Assert.Equal(1, GameForm.HumanBukatu[0]);
				Assert.Equal(0, GameForm.HumanData[0][4]);
				Assert.Equal(1, GameForm.BillBukatu[0]);
				Assert.Equal(0, GameForm.ItemHave[3]);
				Assert.Equal(5000000 - 200000 - 300000, GameForm.Shikin);
			}, false);
		}

		[Fact]
		public void ASpecialClassRaisesItsStudentsSubjects_ForItsPoints()
		{
			// 2年教室 built; the student seated in it, 学問 100; 校内 → 特別授業 → 特別授業を行う → 自習指導
			// (学問 10, every subject 2 up to 60 less 1 plus 0..1, now and then 2 more); its gains (38)
			var (save, _) = PlayOn(() => { }, string.Format(Build, "right 2") + " soft1 wait:建築 3");
			string output = Again(save, () =>
			{
				GameForm.SetClass(0, 1);
				GameForm.KenkyuPoint = new int[] { 100, 100, 100 };
				GameForm.ZyuminKamokuNow[0] = new int[] { 20, 20, 20, 20, 20 };
			}, Resume + " 3 soft1 3 down 3 down 3 down 3 ok 5 down 3 ok 5 up 3 ok 5 ok wait:クラスの平均学力 10 ok"
				+ " wait:自習指導の結果 20 ok 5 form:GameForm 5 soft1 3 up 3 up 3" + Save);
			Assert.Contains("自習指導", Frame(output, "2年教室に特別授業"));
			Assert.Contains("山田", Frame(output, "自習指導の結果"));
			Game(save, () =>
			{
				Assert.Equal(new[] { 90, 100, 100 }, GameForm.KenkyuPoint);
				Assert.Equal(1, GameForm.ZyugyoKaisai[0]);
				for (int s = 0; s < 5; s++)
				{
					Assert.InRange(GameForm.ZyuminKamokuNow[0][s], 21, 24);
					Assert.Equal(GameForm.ZyuminKamokuNow[0][s] - 20, GameForm.HumanPlusPara[0][s]);
				}
			}, false);
		}

		[Fact]
		public void EachRefusalSaysWhy_AndLeavesFundsAndPointsAsTheyWere()
		{
			// 50,000円, 学問 10 芸術 50 体育 50; 野球部 set up, no member, no club room; no item, no class room.
			// 生徒会室 吹奏楽部 (100,000円); ｱｲﾃﾑ制作 参考書 (学問 20); 部活動 大会に出場; 一覧 the student's
			// items; 課題挑戦 普通科 (100,000円); 特別授業
			const string Close = " 20 key:64 5";
			var (save, output) = PlayOn(() =>
			{
				GameForm.Shikin = 50000;
				GameForm.KenkyuPoint = new int[] { 10, 50, 50 };
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] = 3;
				GameForm.BukatuEnabled[1] = 3;
				GameForm.SchoolStar = 3;
				GameForm.SchoolMakeItem = 1;
			}, "down 3 ok 3 ok 3 ok 3" + Close + " back 3"
				+ " ok 3 ok 3 down 3 ok 3 ok 3" + Close + " back 3"
				+ " ok 3 ok 3 down 3 ok 3 ok 3" + Close + " back 3"
				+ " ok 3 down 3 down 3 ok 3 ok 3 ok 3 ok 3" + Close + " back 3 back 3"
				+ " ok 3 up 3 ok 3 ok 3" + Help + " ok 3 ok 3" + Close + " back 3 back 3"
				+ " ok 3 ok 3 down 3 ok 3" + Talk + " ok 3 up 3 up 3");
			foreach (string why in new[] { "研究費が足りません…", "学問ﾎﾟｲﾝﾄが足りません", "所属部員がいないので大", "アイテムを所有していま",
				"お金が足りません…", "特別授業を行う教室があ" })
			{
				Assert.Contains(why, output);
			}
			Game(save, () =>
			{
				Assert.Equal(50000, GameForm.Shikin);
				Assert.Equal(new[] { 10, 50, 50 }, GameForm.KenkyuPoint);
				Assert.Equal(0, GameForm.KenkyuNow);
				Assert.Equal(0, GameForm.ItemMakeNow);
				Assert.Equal(0, GameForm.BukatuEnsei);
			}, false);
		}
	}
}
