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
		public const string StaffRoom = "wait:建築 2 ok 5 right 2 right 2 down 2 right 2 ok wait:会話ウィンドウ ok 2 ok 2 ok 2 ok 2"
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
				+ " form:GameForm 1 soft1 wait:建築 " + ListSteps.SchoolInfo + " down 2 down 2 wait:合計学科 up 2 ok wait:運営予算";
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), steps, "--show each --frames 1");
			Frames = ListSteps.Frames(output);
		}

		public string First(string text)
		{
			return Frames.First(f => f.Contains(text));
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

			string list = run_.First("教員一覧");
			Assert.Contains(name, list);
			Assert.Matches(@"\d,\d{3}円", list);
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
			long salary = long.Parse(Regex.Match(run_.First("教員一覧"), @"(\d{1,3}(,\d{3})+)円").Groups[1].Value.Replace(",", ""));
			Assert.Contains(run_.Frames, f => f.Contains("残念ですが"));

			string gakuryoku = run_.First("合計学科");
			Assert.Matches(@"\n\d+,136 0人\n", gakuryoku);

			// 人件費 (expenses, right column) holds the severance, in 万
			string budget = run_.First("運営予算(年間)");
			Assert.Matches(@"\n1\d\d,202 " + salary / 10000 + "万\n", budget);
		}
	}
}
