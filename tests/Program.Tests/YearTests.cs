using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// Steps for playing through time. The clock runs on the map (a week every 40 frames) and the
	/// events of the other pieces come up as it does, so the runs clear whatever is open before
	/// they go on: Settle (back, left, ok, the debug fast key, back: a talk pages, a yes/no takes
	/// はい, a finished screen closes, a scene runs 20 frames a frame, the free map opens and closes
	/// its menu, so that time passes 2 frames a round), Pages (ok, back: talks page without time
	/// passing), and move the date with the debug window (--debug; its 年 月 週 rows, set from 0).
	/// </summary>
	public static class Year
	{
		public static string Settle(int n)
		{
			return string.Join(" ", Enumerable.Repeat("back 1 left 1 ok 1 " + string.Join(" ", Enumerable.Repeat("key:16", 4)) + " back 1", n));
		}

		public static string Pages(int n)
		{
			return string.Join(" ", Enumerable.Repeat("ok 1 back 1", n));
		}

		/// <summary>From the free map: the date set to year y, month m, week w (from 0) through the debug window.</summary>
		public static string Date(int y, int m, int w)
		{
			return "form:GameForm 1 soft1 2 key:512 2 up 2 up 2 up 2 up 2 left 2 left 2 " + Keys("right", y) + "down 2 " + Keys("right", m) + "down 2 " + Keys("right", w) + "back 2";
		}

		private static string Keys(string key, int n)
		{
			return string.Concat(Enumerable.Repeat(key + " 2 ", n));
		}

		/// <summary>The strings of a printed frame, by line, as (x, y, text).</summary>
		public static List<(int x, int y, string text)> Strings(string frame)
		{
			return Regex.Matches(frame, @"(?m)^(-?\d+),(-?\d+) ([^\[\r\n][^\r\n]*)$")
				.Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), m.Groups[3].Value)).ToList();
		}

		/// <summary>The number in "12点", "3万", "1,200円".</summary>
		public static int Number(string text)
		{
			return int.Parse(Regex.Match(text, @"-?[\d,]+").Value.Replace(",", ""));
		}
	}

	/// <summary>
	/// The first months on a fresh save: the date set to April's last week, a class room and a staff
	/// room built and a teacher hired, the date set back to April's last week, the May payday, the
	/// budget's three pages, the student list, and the first term's exam (June) with its seven pages.
	/// </summary>
	public class SchoolYearRun
	{
		private const string Build = "ok wait:建築 2 ok 5 right 2 right 2 ok 5 ok 2 ok 2 ok 2 ok 2 ok 2 ok 2 form:GameForm 2 ok 4 back 4"
			+ " down 2 ok 5 right 2 right 2 right 2 ok 4 back 4 back 4 ok 4 ok 4 ok 2 ok 2 ok 4";

		public readonly int Exit;
		public readonly string[] Frames;

		public SchoolYearRun()
		{
			string steps = string.Join(" ", Play.ToMap, Year.Settle(40), Year.Date(0, 0, 3), Build, "back 4", Year.Settle(20), Year.Date(0, 0, 3), "wait:5月になりました",
				"form:GameForm 1 soft1 2 down 2 down 2 ok 4 down 2 down 2 ok 4 ok 4 right 4 right 4 back 4 back 4 back 4",
				"form:GameForm 1 soft1 2 down 2 ok 4 ok 4 back 4 back 4 back 4", Year.Date(0, 2, 1),
				"wait:期末試験 ok 2 ok 2 wait:試験結果 right 2 right 2 right 2 right 2 right 2 right 2 ok 4");
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), steps, "--debug --show each --frames 1");
			Frames = output.Split("== frame ");
		}
	}

	public class SchoolYearTests : IClassFixture<SchoolYearRun>
	{
		private readonly SchoolYearRun run_;

		public SchoolYearTests(SchoolYearRun run)
		{
			run_ = run;
		}

		[Fact]
		public void AMonthsPayday_BooksTuitionSalariesAndUpkeep_AndTheBudgetShowsThem()
		{
			Assert.Equal(0, run_.Exit);
			int year = Array.FindIndex(run_.Frames, f => f.Contains("運営予算(年間)"));
			int month = Array.FindIndex(run_.Frames, f => f.Contains("運営予算(月間)"));
			Assert.True(year > 0 && month > year);
			Assert.Contains(run_.Frames, f => f.Contains("運営予算(週間) 3/3"));

			// the last payday before the budget: the class room's and the staff room's upkeep, a teacher's salary
			Match pay = run_.Frames.Take(year).Select(f => Regex.Match(f, @"学費 ([\d,]+)円 人件費 ([\d,]+)円 維持費 ([\d,]+)円")).Last(m => m.Success);
			int tuition = Year.Number(pay.Groups[1].Value);
			int salary = Year.Number(pay.Groups[2].Value);
			int upkeep = Year.Number(pay.Groups[3].Value);
			Assert.Equal(0, tuition % 30000);
			Assert.True(tuition > 0);
			Assert.InRange(salary, 200000, 400000);
			Assert.Equal(30000, upkeep);

			// the month's rows: income and expense in 万 beside each row's name
			Assert.True(Row(run_.Frames[month], "学費").income >= tuition / 10000);
			Assert.Equal(salary / 10000, Row(run_.Frames[month], "人件費").expense);
			Assert.Equal(upkeep / 10000, Row(run_.Frames[month], "維持費").expense);
			// the year: the two buildings (300,000 and 400,000) and at least this month's
			Assert.Equal(70, Row(run_.Frames[year], "建築費").expense);
			Assert.True(Row(run_.Frames[year], "人件費").expense >= salary / 10000);
			Assert.True(Row(run_.Frames[year], "維持費").expense >= upkeep / 10000);
		}

		[Fact]
		public void TheExam_ShowsItsResultsPageByPage_ComputedFromTheStudentsScores()
		{
			Assert.Equal(0, run_.Exit);
			string[] pages = Enumerable.Range(1, 7).Select(p => run_.Frames.Last(f => f.Contains("試験結果 " + p + "/7"))).ToArray();

			// the students' five-subject totals in the list just before (digits of 8x10 cells)
			string list = run_.Frames.Last(f => f.Contains("全校生徒") && f.Contains("生徒一覧"));
			Dictionary<string, int> before = ListTotals(list);
			Assert.NotEmpty(before);

			Dictionary<string, int> total = Scores(pages[1]);
			Assert.Equal(before.Keys.OrderBy(k => k), total.Keys.OrderBy(k => k));
			List<Dictionary<string, int>> subjects = pages.Skip(2).Select(Scores).ToList();
			foreach (string name in total.Keys)
			{
				// the total is the subjects' sum, and each subject is the student's score ±10 (the week's
				// study may have added up to 2 since the list)
				Assert.Equal(subjects.Sum(s => s[name]), total[name]);
				Assert.InRange(total[name], before[name] - 50, before[name] + 52);
			}
			// ranked best first
			int[] order = Year.Strings(pages[1]).Where(t => t.x > 150 && t.y < 236 && t.text.EndsWith("点")).OrderBy(t => t.y).Select(t => Year.Number(t.text)).ToArray();
			Assert.Equal(order.OrderByDescending(t => t), order);

			// page 1: the school's average of each subject is the students' average of that page
			List<(int x, int y, string text)> first = Year.Strings(pages[0]);
			string[] kamoku = { "国語", "数学", "英語", "理科", "社会" };
			for (int s = 0; s < 5; s++)
			{
				int y = first.First(t => t.text == kamoku[s]).y;
				int shown = Year.Number(first.First(t => t.y == y && t.text.EndsWith("点") && !t.text.StartsWith("-")).text);
				Assert.Equal(subjects[s].Values.Sum() / subjects[s].Count, shown);
				Assert.Contains(LT("<0>点", shown), Year.Strings(pages[s + 2]).Where(t => t.y == 236).Select(t => t.text));
			}
		}

		private static string LT(string format, int n)
		{
			return format.Replace("<0>", n.ToString());
		}

		// a budget row: the 万 figures on the line of its name (income left, expense right)
		private static (int income, int expense) Row(string frame, string name)
		{
			List<(int x, int y, string text)> s = Year.Strings(frame);
			int y = s.First(t => t.text == name).y;
			int[] v = s.Where(t => t.y == y && t.text.EndsWith("万")).OrderBy(t => t.x).Select(t => Year.Number(t.text)).ToArray();
			return (v[0], v[1]);
		}

		// a results page: each student's score (the names at x 89, the 点 figures on their line)
		private static Dictionary<string, int> Scores(string page)
		{
			List<(int x, int y, string text)> s = Year.Strings(page);
			return s.Where(t => t.x == 89).GroupBy(t => t.text).Where(g => g.Count() == 1).Select(g => g.First())
				.ToDictionary(t => t.text, t => Year.Number(s.First(u => u.y == t.y && u.x > 150 && u.text.EndsWith("点")).text));
		}

		// the student list: names at x 48 and the total drawn in digit cells (source x 9 + 8 * digit) on their line
		private static Dictionary<string, int> ListTotals(string frame)
		{
			Dictionary<string, int> totals = new Dictionary<string, int>();
			foreach ((int x, int y, string text) in Year.Strings(frame).Where(t => t.x == 48).GroupBy(t => t.text).Where(g => g.Count() == 1).Select(g => g.First()))
			{
				string digits = string.Concat(Regex.Matches(frame, @"(?m)^(\d+)," + (y + 2) + @" \[image 8x10 other_12_num (\d+),\d+\]")
					.OrderBy(m => int.Parse(m.Groups[1].Value)).Select(m => (int.Parse(m.Groups[2].Value) - 9) / 8));
				totals[text] = int.Parse(digits);
			}
			return totals;
		}
	}

	public class NoStudentTests
	{
		[Fact]
		public void ASchoolWithoutStudents_HoldsItsExam_AndShowsItsResultsAndHistory()
		{
			// the student gone and the week before June's exam; the map runs, the results page through
			var (_, output) = ActivityTests.PlayOn(() =>
			{
				form.GameForm.DelHuman(0);
				form.GameForm.TimeDay = 9;
				form.GameForm.EventDay = 9;
				form.GameForm.YearFrame = 0;
			}, "back 3 wait:期末試験 ok 3 ok 3 wait:試験結果 right 3 right 3 right 3 right 3 right 3 right 3 ok 3 wait:過去の試験結果 ok 3 wait:成績推移 back 3 back 3 wait:選びましょう 3 ok wait:増えます。 3 ok wait:行事開催 3 back wait:見送ります 3 left 3 ok wait:しょう!! 3 ok form:GameForm ok 3");
			Assert.DoesNotContain("dialog", output);
			// the results' average is 0点 (no one to divide by), the school's page and the history show none
			Assert.Contains("194,236 0点", output);
			Assert.Contains("80,137 --点", output);
			Assert.Contains("96,236 ---点", output);
		}
	}

	/// <summary>
	/// The year's turn on a new game (one student, the first): the date set to March's last week in the save;
	/// April brings the applicants' change (26), the entrance ceremony with the new students and
	/// their fees, and the opening ceremony; then the student list. 進学派 has 50 applicants of each
	/// sex, and no exam result: their change is a fall.
	/// </summary>
	public class NewYearTests
	{
		[Fact]
		public void TheNewYear_ShowsTheApplicants_TheEntranceCeremonyEnrolsTheNewStudents_AndTheListHasThem()
		{
			var (_, output) = ActivityTests.PlayOn(() =>
			{
				form.GameForm.TimeDay = 47;
				form.GameForm.EventDay = 47;
				form.GameForm.YearFrame = 0;
				form.GameForm.SchoolNinki[3] = new int[] { 50, 50 };
			}, string.Join(" ", "back 3 wait:入学希望者の変化 80", Year.Settle(60), "form:GameForm 1 soft1 2 down 2 down 2 down 2 ok 4 ok 4 back 4 form:GameForm ok 3 up 3 up 3 up 3"));
			string[] frames = output.Split("== frame ");

			int henka = Array.FindIndex(frames, f => f.Contains("入学希望者の変化"));
			int entrance = Array.FindIndex(frames, f => f.Contains("新入生の入場です"));
			int done = Array.FindIndex(frames, f => f.Contains("入学式が無事に終了しました"));
			int opening = Array.FindIndex(frames, f => f.Contains("始業式が終了しました"));
			Assert.True(henka > 0 && entrance > henka && done > entrance && opening > done);
			// once the change has joined them, 進学派's row (y 210) shows the applicants left, with no minus sign
			string joined = frames.Take(entrance).Last(f => f.Contains("入学希望者の変化"));
			Assert.Matches(@"(?m)^\d+,210 \[image 8x10 other_12_num ", joined);
			Assert.DoesNotMatch(@"(?m)^\d+,210 \[image 8x10 other_12_num 97,", joined);

			// the new students walk in by name, and pay the entrance fee (100,000円 each)
			int n = Year.Number(Regex.Match(output, @"新入生(\d+)人が入学しました").Groups[1].Value);
			Assert.True(n > 0);
			Assert.Equal("合計入学金 " + (n * 100000).ToString("N0", CultureInfo.InvariantCulture) + "円", Regex.Match(frames[done], @"合計入学金 [\d,]+円").Value);
			string[] names = frames.Skip(entrance).Take(done - entrance)
				.SelectMany(f => Regex.Matches(f, @"(?m)^\d+,\d+ 1年(?:\d+組| 無所属) (\S+ \S+?)(くん|さん)$").Select(m => m.Groups[1].Value)).Distinct().ToArray();
			Assert.InRange(names.Length, 1, n);

			// the student list then: the first student and the new ones
			string after = frames.Last(f => f.Contains("生徒一覧") && f.Contains("全校生徒"));
			Assert.True(Year.Number(Regex.Match(after, @"(?m)^\d+,236 (\d+)人$").Groups[1].Value) >= 1 + n);
			Assert.Contains(names, name => after.Contains(name));
		}
	}
}
