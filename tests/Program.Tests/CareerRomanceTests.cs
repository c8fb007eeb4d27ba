using System;
using System.Text.RegularExpressions;
using form;
using Xunit;
using static Program.Tests.ActivityTests;

namespace Program.Tests
{
	/// <summary>Careers: one discovered, and the guidance item (set up in the save as ActivityTests does).</summary>
	public class CareerTests
	{
		[Fact]
		public void AChallengePassedDiscoversACareer_NamedInATalk_ThenExplained()
		{
			// at scale 5 a pass discovers a career for sure; 校内 → 課題挑戦 → 普通科 → the student → 挑戦;
			// the discovery's talk and its explanation; 校内 → 学校情報
			var (save, output) = PlayOn(() =>
			{
				GameForm.ZyuminKamokuNow[0][0] = 100;
				GameForm.SchoolStar = 5;
				GameForm.EventMonthCall[8] = 0;
				GameForm.EventMonthCall[9] = 1;
			}, "down 3 down 3 ok 3 ok 3" + Help + " ok 3 ok 3 wait:合格です!! 3 ok 3 wait:合格しました!! 20 ok 3" + Talk.Replace("form:GameForm", Talk + Talk)
				+ " ok 3 ok 3 down 3 down 3 ok 3 wait:学校情報 3 down 3 down 3 back 3 ok 3 up 3 up 3");
			string career = Regex.Match(output, @"新しい進路\n\d+,\d+ 『(.+)』を\n").Groups[1].Value;
			Assert.Contains(career, new[] { "料理人", "スポーツ選手", "医者" });
			Assert.Contains("新しい進路が発見されま", output);
			Assert.Contains(" 4個\n", Frame(output, "進路発見"));
			Game(save, () =>
			{
				int d = Array.IndexOf(GameForm.DreamName, career);
				Assert.Equal(1, GameForm.DreamPoint[d]);
				Assert.Equal(2, GameForm.DreamEnabled[d]);
			}, false);
		}

		[Fact]
		public void TheGuidanceItemChangesTheStudentsCareer_BackFromTheCareersKeepsIt()
		{
			// a 進路の手引き owned, 医者 known; 一覧 → 生徒一覧 → the student → ok (使う) → the item: the careers
			// (49), back; the item again → 医者 (the fourth) → the use (54) → the student's page
			var (save, output) = PlayOn(() =>
			{
				GameForm.ItemHave[4] = 1;
				GameForm.DreamPoint[5] = 1;
				GameForm.DreamEnabled[5] = 2;
				GameForm.HumanDream[0] = 0;
			}, "down 3 down 3 down 3 ok 3 ok 3 ok 3 ok 3 ok 3 wait:から変更 3 back 3 wait:アイテム使用 3 ok 3"
				+ " wait:から変更 3 down 3 down 3 down 3 ok 3 wait:になりました!! 30 ok 3 wait:生徒の情報 3 back 3 back 3 ok 3 up 3 up 3 up 3");
			string careers = Frame(output, "から変更", false);
			Assert.Contains("会社員から変更", careers);
			Assert.Contains(" 医者\n", careers);
			Assert.Contains("1個", Frame(output, "アイテム使用 1/1"));
			Assert.Contains("医者になりました!!", output);
			string page = Frame(output, "生徒の情報");
			Assert.Contains(" 志望\n", page);
			Assert.Contains(" 医者\n", page);
			Game(save, () =>
			{
				Assert.Equal(5, GameForm.HumanDream[0]);
				Assert.Equal(0, GameForm.ItemHave[4]);
			}, false);
		}
	}

	/// <summary>Friendships: students meeting in a facility (set up in the save as ActivityTests does).</summary>
	public class FriendTests
	{
		[Fact]
		public void StudentsMeetingInAFacilityBecomeFriends_ShownOnTheListAndTheFriendsPage()
		{
			// three more students (1 and 2 a couple) and a 部室 built; the map at the fast pace while they walk;
			// 一覧 → 生徒一覧 → the first student → its friends page (down twice)
			var (save, output) = PlayOn(() =>
			{
				GameForm.Rnd = new java.util.JRandom();
				for (int i = 0; i < 3; i++)
				{
					GameForm.AddHuman(GameForm.NewZyumin(0, i % 2, 0), 0);
				}
				GameForm.HumanFriend[1][2] = GameForm.HumanFriend[2][1] = 100;
				GameForm.HumanFriendMax[1] = GameForm.HumanFriendMax[2] = 1;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] = 3;
				// every career known, so no visit stops the walk with a discovery talk
				Array.Fill(GameForm.DreamPoint, 1);
			}, string.Format(Build, "down 2 right 2 down 2 left 2 down 2") + RomanceTests.Fast + RomanceTests.Fast
				+ " soft1 3 down 3 down 3 down 3 ok 3 ok 3 wait:生徒一覧 3 ok 3 wait:生徒の情報 3 down 3 down 3 wait:親しさ 3 back 3 back 3 back 3 soft1 3 up 3 up 3 up 3");
			Assert.Matches(@"\n\d+,\d+ [1-3]人\n", Frame(output, "生徒一覧 1/3"));
			string page = Frame(output, "親しさ");
			Assert.Matches(@"友達が [1-3]人います", page);
			Game(save, () =>
			{
				int friends = 0;
				for (int a = 0; a < 4; a++)
				{
					int n = 0;
					for (int b = 0; b < 4; b++)
					{
						Assert.Equal(GameForm.HumanFriend[a][b], GameForm.HumanFriend[b][a]);
						// 親しさ grows to 10 at most; the couple's 100 stays
						bool couple = a * b == 2;
						Assert.InRange(GameForm.HumanFriend[a][b], couple ? 100 : 0, couple ? 100 : 10);
						n += GameForm.HumanFriend[a][b] > 0 ? 1 : 0;
					}
					Assert.Equal(n, GameForm.HumanFriendMax[a]);
					friends += n;
				}
				Assert.True(friends > 0);
			}, false);
		}
	}

	/// <summary>Romance: a confession without an item, and the lovers' lunch (set up in the save as ActivityTests does).</summary>
	public class RomanceTests
	{
		// 800 frames at the debug build's fast pace (keys 16 and 48 held by turns)
		internal static readonly string Fast = string.Concat(System.Linq.Enumerable.Repeat(" key:16 key:48", 400));

		[Fact]
		public void TwoCloseFriendsConfessWithoutAnItem_AsTheWeeksPass()
		{
			// a second student, friends at 99 each way; April's fourth week with the clock running (the
			// season's school events already proposed): the talk by itself, the confession scene, its answer
			int friend = -1;
			var (save, output) = PlayOn(() =>
			{
				GameForm.Rnd = new java.util.JRandom();
				friend = GameForm.AddHuman(GameForm.NewZyumin(0, 1, 0), 0);
				GameForm.SetClass(friend, 1);
				GameForm.HumanFriend[0][friend] = 99;
				GameForm.HumanFriend[friend][0] = 99;
				GameForm.TimeDay = 3;
				GameForm.EventDay = 3;
				GameForm.YearFrame = 0;
				GameForm.EventCall[5] = GameForm.GakuenSeason + 1;
			}, "back 3 wait:伝えたいことがあります 20 ok 3 wait:この気持ちを 20 ok 3 wait:へ告白" + Fast + " ok 5 ok 3");
			Assert.Contains("この気持ちを告白します", output);
			bool couple = output.Contains("恋人ができました!!");
			Assert.True(couple || output.Contains("フラれてしまいました…"));
			Game(save, () => Assert.Equal(couple ? 100 : 99, GameForm.HumanFriend[0][friend]), false);
		}

		[Fact]
		public void AClubMemberWithALover_HasTheLoversLunchSeeThemOff_AndTheClubPlacesHigher()
		{
			// as above, the student a 野球部 member with a lover (a second student); 部室 built; 運営 → 部活動 →
			// この部にする; 部活動 → 大会に出場: the departure, then the lovers' lunch
			var (save, output) = PlayOn(() =>
			{
				GameForm.Rnd = new java.util.JRandom();
				int lover = GameForm.AddHuman(GameForm.NewZyumin(0, 1, 0), 0);
				GameForm.HumanFriend[0][lover] = 100;
				GameForm.HumanFriend[lover][0] = 100;
				GameForm.BukatuEnabled[1] = 3;
				GameForm.HumanBukatu[0] = 1;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] = 3;
				GameForm.ZyuminKamokuNow[0] = new int[] { 20, 20, 20, 20, 20 };
			}, string.Format(Build, "down 2 right 2 down 2 left 2 down 2")
				+ " soft1 wait:建築 3 down 3 ok 3 down 3 down 3 ok 5 ok wait:ました。 20 ok 5 back 5"
				+ " soft1 5 ok 3 ok 5 ok wait:大会に出発しました" + Fast + " ok 5 wait:応援に出ました" + Fast + " ok 5 form:GameForm 5 soft1 3 up 3");
			Assert.Contains("恋人もお弁当を作って", Frame(output, "応援に出ました"));
			output = Again(save, () =>
			{
				GameForm.TimeDay += 2;
				GameForm.EventDay = GameForm.TimeDay;
			}, Resume + " wait:大会から帰ってきました 460 ok wait:これまでで最高の成績で 20 ok 5 form:GameForm 5 soft1 3 down 3" + Save);
			// 16 less the member's strength (3) and 4 for the lover, less up to 3
			int rank = int.Parse(Regex.Match(Frame(output, "野球部の大会の結果は"), @"(\d+)位でした!!").Groups[1].Value);
			Assert.InRange(rank, 6, 9);
		}
	}
}
