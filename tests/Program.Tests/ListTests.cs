using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	/// <summary>Steps of the list tests: a staff room from the build palette, and a teacher hired in it.</summary>
	public static class ListSteps
	{
		// from the open main menu: 建築 → 施設 職員室 (past the one-time placing talk), built at the
		// pointer, back to the map, ok on it (施設の情報)
		public const string StaffRoom = "wait:建築 tap:62,40 2 tap:62,40 wait:特殊 5 right 2 right 2 down 2 right 2 ok wait:会話ウィンドウ ok 2 ok 2 ok 2 ok 2"
			+ " form:GameForm ok back 2 back form:GameForm ok wait:教員を新規採用";

		// the first empty seat → the candidates' message → the first candidate (28) → 採用する → its talk
		public const string Hire = "ok wait:応募 ok 2 ok 2 wait:採用する ok wait:会話ウィンドウ ok 2 ok 2 wait:教員を新規採用";

		// main menu entries, lists menu entries (a first tap selects, a second decides)
		public const string Lists = "tap:62,118 2 tap:62,118 wait:生徒一覧";
		public const string Teachers = Lists + " tap:95,144 2 tap:95,144";
		public const string SchoolInfo = "tap:62,92 2 tap:62,92 wait:課題挑戦 tap:95,144 2 tap:95,144 wait:学校情報 5";

		public static string[] Frames(string output)
		{
			return output.Split("== frame ");
		}

		/// <summary>The numbers drawn with digit sprites on row y of a frame, by the x of their first digit.</summary>
		public static Dictionary<int, int> Numbers(string frame, int y)
		{
			Dictionary<int, int> numbers = new Dictionary<int, int>();
			int first = 0;
			int lastX = int.MinValue;
			foreach (Match m in Regex.Matches(frame, @"(?m)^(-?\d+)," + y + @" \[image 8x10 other_12_num (\d+),12\]"))
			{
				int x = int.Parse(m.Groups[1].Value);
				int digit = (int.Parse(m.Groups[2].Value) - 9) / 8;
				if (x - lastX != 7)
				{
					first = x;
					numbers[first] = 0;
				}
				numbers[first] = numbers[first] * 10 + digit;
				lastX = x;
			}
			return numbers;
		}

		/// <summary>The text of the talk window in a frame, its lines joined.</summary>
		public static string Talk(string frame)
		{
			return string.Concat(Regex.Matches(frame, @"(?m)^34,1[2-7]\d (.*)$").Select(m => m.Groups[1].Value));
		}
	}

	/// <summary>
	/// A game on a fresh save: a staff room, a teacher hired from its candidates, the teacher list, a
	/// level-up without research points, the dismissal, then 学校情報 (学力) and the budget.
	/// </summary>
	public class HireRun
	{
		public readonly int Exit;
		public readonly string[] Frames;

		public HireRun()
		{
			string steps = Play.ToMap + " ok " + ListSteps.StaffRoom + " " + ListSteps.Hire
				+ " back form:GameForm 1 soft1 wait:建築 " + ListSteps.Teachers + " wait:教員一覧 5 ok wait:教員情報 5"
				+ " ok wait:会話ウィンドウ 50 ok wait:教員情報 5 down 2 ok wait:解雇 5 left 2 ok wait:会話ウィンドウ 50 ok 50 ok 50 ok"
				+ " form:GameForm 1 soft1 wait:建築 " + ListSteps.SchoolInfo + " down 2 down 2 wait:合計学科 up 2 up 2 ok wait:運営予算";
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), steps, "--show each --frames 1");
			Frames = ListSteps.Frames(output);
		}

		public string First(string text)
		{
			return Frames.First(f => f.Contains(text));
		}

		// the teacher list's page (not the lists menu's entry)
		public string TeacherList()
		{
			return Frames.First(f => f.Contains("教員一覧") && f.Contains("給料"));
		}
	}

	public class HireTests : IClassFixture<HireRun>
	{
		private readonly HireRun run_;

		public HireTests(HireRun run)
		{
			run_ = run;
		}

		[Fact]
		public void HiringFromTheStaffRoom_SeatsTheCandidate_WhoIsInTheTeacherList()
		{
			Assert.Equal(0, run_.Exit);
			string candidate = run_.First("教員の新規採用");
			string name = Regex.Match(candidate, @"(?m)^\d+,108 (.+)先生$").Groups[1].Value;
			Assert.NotEqual("", name);
			Assert.Contains("給料", candidate);

			// the staff room: the first seat holds the new teacher, the other three are empty
			string room = run_.Frames.Last(f => f.Contains("教員を新規採用") && f.Contains(name));
			Assert.Equal(3, Regex.Matches(room, "空き").Count);

			string list = run_.TeacherList();
			Assert.Contains(name, list);
			Assert.Matches(@"\n\d+,132 \d+,\d{3}円\n", list);
		}

		[Fact]
		public void LevelUpWithoutResearchPoints_IsRefused_AndTheLevelStays()
		{
			Assert.Equal(0, run_.Exit);
			int refusal = Array.FindLastIndex(run_.Frames, f => ListSteps.Talk(f).Contains("ﾚﾍﾞﾙｱｯﾌﾟには"));
			Assert.True(refusal > 0);
			Assert.Contains("ﾎﾟｲﾝﾄが足りません", ListSteps.Talk(run_.Frames[refusal]));
			// back on the teacher's page: 指導力 Lv.1 still
			string after = run_.Frames.Skip(refusal).First(f => f.Contains("教員情報"));
			Assert.Equal(1, ListSteps.Numbers(after, 216)[50]);
		}

		[Fact]
		public void Dismissal_RemovesTheTeacher_AndBooksTheSalaryAsSeverance()
		{
			Assert.Equal(0, run_.Exit);
			long salary = long.Parse(Regex.Match(run_.TeacherList(), @"(?m)^\d+,132 (\d{1,3}(,\d{3})+)円$").Groups[1].Value.Replace(",", ""));
			Assert.Contains(run_.Frames, f => f.Contains("残念ですが"));

			string gakuryoku = run_.First("合計学科");
			Assert.Matches(@"\n\d+,136 0人\n", gakuryoku);

			// 人件費 (expenses, right column) holds the severance, in 万
			string budget = run_.First("運営予算(年間)");
			Assert.Matches(@"\n1\d\d,202 " + salary / 10000 + "万\n", budget);
		}
	}

	/// <summary>
	/// A game on a fresh save with the debug switches: the teacher list while there is none, the debug
	/// window's 研究ポイント満タン, a staff room and a teacher, whose level-up (event) and point allocation
	/// (3 points to the first subject, 2 to the second) end on the teacher's page.
	/// </summary>
	public class LevelUpRun
	{
		public readonly int Exit;
		public readonly string[] Frames;

		public LevelUpRun()
		{
			string cheat = "key:512 wait:ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ down 2 down 2 down 2 down 2 down 2 down 2 right 2 ok 2 back";
			string steps = Play.ToMap + " ok wait:建築 " + ListSteps.Teachers + " wait:会話ウィンドウ 50 ok form:GameForm 1 ok wait:建築 "
				+ cheat + " form:GameForm 1 ok " + ListSteps.StaffRoom + " " + ListSteps.Hire + " ok wait:教員情報 5"
				+ " ok wait:イベント 20 ok 20 ok 20 ok 20 ok 20 ok wait:ﾎﾟｲﾝﾄの割り振り 5"
				+ " right 2 right 2 right 2 down 2 right 2 right 2 down 2 down 2 down 2 down 2 ok wait:割り振りを終了します 5 ok wait:ﾎﾟｲﾝﾄの割り振り 5 ok wait:割り振りを終了します 5 left 2 ok wait:教員情報 5";
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), steps, "--show each --frames 1 --debug");
			Frames = ListSteps.Frames(output);
		}
	}

	public class LevelUpTests : IClassFixture<LevelUpRun>
	{
		private readonly LevelUpRun run_;

		public LevelUpTests(LevelUpRun run)
		{
			run_ = run;
		}

		[Fact]
		public void WithoutTeachers_TheTeacherListSaysSo()
		{
			Assert.Equal(0, run_.Exit);
			Assert.Contains(run_.Frames, f => ListSteps.Talk(f).Contains("教員が一人もいません"));
			Assert.DoesNotContain(run_.Frames, f => f.Contains("教員一覧") && f.Contains("給料"));
		}

		[Fact]
		public void LevelUp_RaisesLevelAndSalary_AndTheAllocatedPointsGoToTheSubjects()
		{
			Assert.Equal(0, run_.Exit);
			string before = run_.Frames.First(f => f.Contains("教員情報"));
			string after = run_.Frames.Last(f => f.Contains("教員情報"));
			Assert.Equal(1, ListSteps.Numbers(before, 216)[50]);
			Assert.Equal(2, ListSteps.Numbers(after, 216)[50]);

			// the salary: 20% up, rounded down to a thousand
			long salary0 = Salary(before);
			Assert.Equal(salary0 * 120 / 100 / 1000 * 1000, Salary(after));

			// the five subjects (国語 数学 ...): +3 and +2 from the allocation
			int[] s0 = Subjects(before);
			int[] s1 = Subjects(after);
			Assert.Equal(new[] { s0[0] + 3, s0[1] + 2, s0[2], s0[3], s0[4] }, s1);

			// the allocation screen counted the points down
			int[] rest = run_.Frames.Where(f => f.Contains("ﾎﾟｲﾝﾄの割り振り")).Select(f => ListSteps.Numbers(f, 206).Values.First()).Distinct().ToArray();
			Assert.Equal(rest[0] - 5, rest.Last());
		}

		private static long Salary(string frame)
		{
			return long.Parse(Regex.Match(frame, @"(?m)^\d+,134 (\d{1,3}(,\d{3})+)円$").Groups[1].Value.Replace(",", ""));
		}

		private static int[] Subjects(string frame)
		{
			return ListSteps.Numbers(frame, 216).Where(n => n.Key > 60).OrderBy(n => n.Key).Select(n => n.Value).ToArray();
		}
	}

	/// <summary>
	/// The student sort on a fresh save (--debug): the date moved on twice through the debug window
	/// (Year.Date) so that two transfer students join (whatever opens on the way cleared with
	/// Year.Settle), then the student list in its first order (学年順), the sort popup's 学力順, and its
	/// 人気順 on the list's second page.
	/// </summary>
	public class SortTests
	{
		[Fact]
		public void TheStudentList_IsInTheOrderOfTheChosenSort()
		{
			string steps = string.Join(" ", Play.ToMap, Year.Settle(20), Year.Date(0, 3, 1), Year.Settle(50), Year.Date(0, 6, 1), Year.Settle(50),
				"form:GameForm 1 soft1 2 wait:建築", ListSteps.Lists, "tap:95,118 2 tap:95,118 wait:全校生徒 5",
				"track 4 down 4 ok 4 track 4 track 4 down 4 down 4 ok 4 track 4 right 4");
			var (exit, output) = Play.Run(Play.NewSave(), steps, "--debug --show each --frames 1");
			Assert.Equal(0, exit);
			string[] frames = ListSteps.Frames(output);
			Assert.Contains(frames, f => f.Contains("並び替え") && f.Contains("学力順") && f.Contains("人気順"));

			// the first page's orders before and after the popup's 学力順, the second page (no names; the
			// same rows) after 人気順
			Func<string, bool> page1 = f => f.Contains("生徒一覧 1/3") && !f.Contains("並び替え");
			string grade = frames.First(page1);
			int popup = Array.FindIndex(frames, f => f.Contains("並び替え"));
			string gakuryoku = frames.Skip(popup).First(page1);
			string ninki = frames.Last(f => f.Contains("生徒一覧 2/3"));
			string[] names = Names(grade);
			Assert.True(names.Length >= 3);
			Assert.Equal(names.OrderBy(n => n), Names(gakuryoku).OrderBy(n => n));

			// 学年: the grade's label (source y 157 + 11 a grade) goes up; 学力 and 人気 (the last of the
			// three figures) come down
			int[] grades = Regex.Matches(grade, @"(?m)^124,\d+ \[image 18x11 com_88_main 43,(\d+)\]").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
			Assert.Equal(names.Length, grades.Length);
			Assert.Equal(grades.OrderBy(g => g), grades);
			int[] totals = Rows(gakuryoku).Select(y => ListSteps.Numbers(gakuryoku, y + 2).Values.Single()).ToArray();
			Assert.Equal(totals.OrderByDescending(t => t), totals);
			int[] popular = Rows(grade).Select(y => ListSteps.Numbers(ninki, y + 2).OrderBy(n => n.Key).Last().Value).ToArray();
			Assert.Equal(popular.OrderByDescending(t => t), popular);
		}

		// the rows' names (x 48) top down, and their lines
		private static string[] Names(string frame)
		{
			return Regex.Matches(frame, @"(?m)^48,(1[3-9]\d|2[01]\d) (.+)$").Select(m => m.Groups[2].Value).ToArray();
		}

		private static int[] Rows(string frame)
		{
			return Regex.Matches(frame, @"(?m)^48,(1[3-9]\d|2[01]\d) .+$").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
		}
	}
}
