using System;
using System.Linq;
using System.Text.RegularExpressions;
using form;
using Xunit;
using static Program.Tests.ActivityTests;

namespace Program.Tests
{
	/// <summary>
	/// One game through its events (--debug marks every teaching kit owned, so the school event's end gives
	/// none, and moves the date past the October exam to 10月4週): the spring's
	/// school events (skipped), an invitation (refused), the sister schools (a student sent abroad after one
	/// いいえ) and a transfer student; the autumn's 体育祭 is held, its day ends in the catch mini-game (jumps
	/// every 40 frames) and its result; then ten years pass and the end-of-game tally pages through. The second
	/// 送り出します is tapped.
	/// </summary>
	public class EventRun
	{
		private static readonly string Steps =
			"ok 5 key:512 5 down 3 down 3 down 3 down 3 down 3 down 3 down 3 down 3 left 3 ok 3 left 3 ok 3 left 3 ok 3 back 5"
			+ " ok 5 key:512 5 up 3 up 3 right 3 right 3 right 3 up 3 right 3 right 3 right 3 right 3 right 3 right 3 back"
			+ " wait:選びましょう 2 ok wait:増えます。 2 ok wait:行事開催 2 back wait:見送ります 2 left 2 ok wait:しょう!! 2 ok"
			+ " wait:大変です 20 ok wait:出演している 20 ok wait:報酬 5 right 5 ok wait:お断り 20 ok"
			+ " wait:姉妹提携校から 20 ok wait:留学した生徒は 20 ok wait:留学させる場合 20 ok wait:お申込みは 5 ok wait:留学する 5 ok"
			+ " wait:送り出します 5 ok wait:向こうの学校 20 ok wait:留学させますか 5 right 5 ok"
			+ " wait:送り出します 5 tap:160,211 wait:向こうの学校 20 ok wait:留学させますか 5 ok wait:送り出しました 20 ok wait:週間後に帰ります 20 ok"
			+ " wait:転校生が来ました 20 ok wait:よろしくお願いします!! 20 ok wait:転校生の情報 5" + Pages(8)
			+ " wait:行事" + Pages(2) + " wait:行事開催 2 ok wait:選んで下さい。 2 ok wait:委員長に選出 2 right 5 ok"
			+ " wait:見せます。 2 ok wait:ご期待下さい。 2 ok"
			+ " wait:ただいま戻りました 20 ok wait:いよいよ 20 ok wait:体育祭が終了しました 2 ok"
			+ " wait:山本太郎くん 40 ok 40 ok 40 ok 40 ok 40 ok 40 ok 40 ok 100 ok"
			+ " wait:獲得!! 20 ok wait:おつかれさまでした。 20 ok wait:増えているようです 20 ok wait:入学希望者の変化 80 ok 5"
			+ " ok 5 key:512 5 up 3 up 3 up 3 up 3 right 3 right 3 right 3 right 3 right 3 right 3 right 3 right 3 right 3 right 3 back"
			+ " wait:おめでとう 20 ok wait:ｸﾘｱﾎﾟｲﾝﾄとして 20 ok wait:その1 60 ok wait:その2 60 ok wait:その3 60 ok wait:ｸﾘｱﾎﾟｲﾝﾄは 20 ok";

		public readonly int Exit;
		public readonly string[] Frames;

		// talk pages of unknown number (the transfer student's greeting is one of five): key 64, the
		// debug build's ok, also pages talks but does nothing on the map
		private static string Pages(int n)
		{
			return string.Concat(Enumerable.Repeat(" key:64 25", n));
		}

		public EventRun()
		{
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), Play.ToMap + " " + Steps, "--debug --show each --frames 5");
			Frames = output.Split("== frame ");
		}
	}

	public class EventTests : IClassFixture<EventRun>
	{
		private readonly string[] frames_;
		private readonly int exit_;

		public EventTests(EventRun run)
		{
			frames_ = run.Frames;
			exit_ = run.Exit;
		}

		[Fact]
		public void EventsQueuedByTheirTriggers_Show_AndTheirActionsRunOnClose()
		{
			Assert.Equal(0, exit_);
			// the invitation: its picture with the reward and the weeks, はい/いいえ; いいえ refuses it
			int offer = At(f => f.Contains("報酬") && f.Contains("期間") && f.Contains("はい"));
			Assert.Matches(@"(?m) [\d,]+円$", frames_[offer]);
			Assert.True(At(f => f.Contains("お断りしましょう"), offer) > offer);
			Assert.DoesNotContain(frames_, f => f.Contains("出発しました"));

			// the sister schools (40) → the student (10) → caption 202: いいえ returns to the student, はい sends it
			int sister = At(f => f.Contains("姉妹提携校 1/4") && f.Contains("ﾛﾝﾄﾞﾝ校"), offer);
			int ask = At(f => f.Contains("留学させますか"), sister);
			int again = At(f => f.Contains("送り出します") && f.Contains("姉妹校に留学"), ask);
			int sent = At(f => f.Contains("ﾛﾝﾄﾞﾝ校へ") && f.Contains("送り出しました!!"), At(f => f.Contains("留学させますか"), again));
			Assert.True(sent > again);
			Assert.True(At(f => f.Contains("ただいま戻りました!!") && f.Contains("ﾛﾝﾄﾞﾝ校での留学"), sent) > sent);

			// the transfer student: its picture, then (action 2) its page with the new count, then (action 5,
			// a queued event) the one-time help talk
			int tenkou = At(f => f.Contains("転校生が来ました!!"), sent);
			int page = At(f => f.Contains("転校生の情報"), tenkou);
			Assert.Contains("生徒数が 2人になりました", frames_[page]);
			Assert.True(At(f => f.Contains("転校生は学期の途中でも"), page) > page);

			// the school event: chosen (45), its leader (10), its day's scene, its success and (action 9) the applicants' rise
			int gyouzi = At(f => f.Contains("行事開催 1/1") && f.Contains("体育祭"), page);
			int day = At(f => f.Contains("いよいよ今日は体育祭の"), At(f => f.Contains("体育祭委員長"), gyouzi));
			int success = At(f => f.Contains("体育祭は大成功でした!!"), day);
			Assert.True(At(f => f.Contains("入学希望者の変化"), At(f => f.Contains("増えているようです!!"), success)) > success);
		}

		[Fact]
		public void TheMiniGame_CountsTheBreadTheRunnerCatches_AndPaysItOut()
		{
			Assert.Equal(0, exit_);
			string last = frames_.Last(f => f.Contains("山本太郎くん"));
			int got = int.Parse(Regex.Match(last, @"(?m) (\d+)個獲得$").Groups[1].Value);
			// a caught bread shows as a balloon, one still hanging as the bread
			Assert.Equal(got, Regex.Matches(last, @"\[image 20x20 other_04_fuki2 ").Count);
			Assert.Equal(10 - got, Regex.Matches(last, @"\[image 16x16 body_op_01_fish ").Count);
			Assert.InRange(got, 1, 10);
			// it grew from nothing one catch at a time
			Assert.Contains(frames_, f => f.Contains("山本太郎くん") && f.Contains(" 0個獲得"));
			string pay = frames_.Last(f => f.Contains("パン食い競争で"));
			Assert.Contains("パンを" + got + "個獲得!!", pay);
			Assert.Contains("賞金 " + (got * 10000).ToString("N0") + "円", pay);
		}

		[Fact]
		public void TheEndOfGameTally_AddsUpItsRows()
		{
			Assert.Equal(0, exit_);
			int[] one = Points(frames_.Last(f => f.Contains("ﾎﾟｲﾝﾄ計算 その1")), "点");
			int[] two = Points(frames_.Last(f => f.Contains("ﾎﾟｲﾝﾄ計算 その2")), "币");
			int[] three = Points(frames_.Last(f => f.Contains("ﾎﾟｲﾝﾄ計算 その3")), "币");
			// five rows and the subtotal; four rows and the running subtotal; four rows and the total
			Assert.Equal(6, one.Length);
			Assert.Equal(5, two.Length);
			Assert.Equal(5, three.Length);
			Assert.Equal(one.Take(5).Sum(), one[5]);
			Assert.Equal(one[5] + two.Take(4).Sum(), two[4]);
			Assert.Equal(two[4] + three.Take(4).Sum(), three[4]);
			// the funds' row is a point a 10,000; the closing talk tells the total
			long funds = long.Parse(Regex.Match(frames_.Last(f => f.Contains("ﾎﾟｲﾝﾄ計算 その1")), @"最終資金 ([\d,]+)円").Groups[1].Value.Replace(",", ""));
			Assert.Equal(funds / 10000, one[0]);
			Assert.Contains(frames_, f => f.Contains("ｸﾘｱﾎﾟｲﾝﾄは" + three[4].ToString("N0") + "点!!"));
		}

		// the first frame from index `from` on that matches (-1 when none)
		private int At(Func<string, bool> match, int from = 0)
		{
			for (int i = Math.Max(from, 0); i < frames_.Length; i++)
			{
				if (match(frames_[i]))
				{
					return i;
				}
			}
			return -1;
		}

		// the numbers a page of the tally ends its lines with (its rows, then the subtotal)
		private static int[] Points(string frame, string unit)
		{
			return Regex.Matches(frame, @"(?m)^-?\d+,-?\d+ +([\d,]+)" + unit + "$")
				.Select(m => int.Parse(m.Groups[1].Value.Replace(",", ""))).ToArray();
		}
	}

	/// <summary>A school event's day set up in the save (as ActivityTests does), played to its end.</summary>
	public class SchoolEventTests
	{
		[Fact]
		public void ASchoolEventEnded_GivesATeachingKit_NamedInItsTalk_AndListedOnSchoolInfo()
		{
			// at scale 5 an event's end gives a kit for sure; 新入生歓迎会's day queued with the student as its
			// leader: its talk, its scene, its end; 校内 → 学校情報 → 制服など
			var (save, output) = PlayOn(() =>
			{
				GameForm.SchoolStar = 5;
				GameForm.ZyugyoZikkoIndex = 4;
				GameForm.ZyugyoZikkoHuman = 0;
				GameForm.EventCall[2] = -2;
				GameForm.EventQueue[0] = 5;
				GameForm.EventQueueMax = 1;
			}, "back 3 wait:いよいよ今日は 20 ok wait:が終了しました 2 ok wait:おつかれさまでした。 20 ok wait:手に入れました!! 20 ok"
				+ " wait:増えているようです 20 ok wait:入学希望者の変化 80 ok 5 form:GameForm ok 3 down 3 down 3 ok 3"
				+ " down 3 down 3 ok 3 wait:学校情報 3 right 3 back 3 ok 3 up 3 up 3");
			string kit = Regex.Match(output, @"実技教材『(.+)』を\n").Groups[1].Value;
			Assert.Contains(kit, new[] { "釣り", "写生", "天体観測" });
			string info = Frame(output, "実技教材\n");
			Assert.Matches(@"\n154,\d+ " + kit + @"\n200,\d+ ○\n", info);
			// the five ways of moving and the other two kits unknown
			Assert.Equal(5 + 2, Regex.Matches(info, " ？？？\n").Count);
			Game(save, () => Assert.Equal(1, GameForm.SchoolAction.Sum()), false);
		}
	}
}
