using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	/// <summary>One game on a fresh save: building from the palette, as a player does it.</summary>
	public class BuildRun
	{
		// 建築 → 特殊 時計塔 (dearer than the starting funds; its first try also shows the placing talk,
		// so the oks that page it are refusals too) → 環境 木 on the same cell → back to the map, ok on
		// the tree (11) and back, all before the first week passes (no event talk yet) → ﾒﾆｭｰ 建築 →
		// 施設 図書室 on the tree, then a cell on → 1年教室 two cells on → 47 of the library and back →
		// 一覧 → 施設一覧 → 1年教室 (tapped).
		private const string Steps = Play.ToMap + " ok wait:建築 2 ok 5"
			+ " right 1 right 1 right 1 right 1 down 1 right 1 ok 2 wait:会話ウィンドウ ok 2 ok 2 ok 2 ok 2 form:GameForm 1 ok 1 back 2"
			+ " left 1 left 1 left 1 left 1 ok form:GameForm 1 ok 1 back 2"
			+ " back form:GameForm 1 ok 2 wait:施設の情報 back form:GameForm 1 soft1 wait:建築 2 ok 5"
			+ " right 1 right 1 down 1 down 1 ok form:GameForm 1 ok 1 down 1 ok 1 back 2"
			+ " up 1 up 1 ok form:GameForm 1 right 1 right 1 ok 1 back 2"
			+ " down 1 right 1 track 2 back 2"
			+ " back 3 form:GameForm 3 soft1 wait:建築 tap:62,118 2 tap:62,118 wait:生徒一覧 tap:95,170 2 tap:95,170 wait:維持費合計 tap:100,136 2 tap:100,136 3";

		public readonly int Exit;
		public readonly string[] Frames;

		public BuildRun()
		{
			string output;
			(Exit, output) = Play.Run(Play.NewSave(), Steps, "--show each --frames 1");
			Frames = output.Split("== frame ");
		}

		public string First(string text)
		{
			return Frames.First(f => f.Contains(text));
		}
	}

	public class BuildTests : IClassFixture<BuildRun>
	{
		private readonly BuildRun run_;

		public BuildTests(BuildRun run)
		{
			run_ = run;
		}

		[Fact]
		public void FacilitiesFromTwoTabs_ArePlaced_PayTheirCosts_AndLowerTheCountLeft()
		{
			Assert.Equal(0, run_.Exit);
			Assert.Contains("資金 4,980,000円", run_.First("木を建てました"));
			Assert.Contains("資金 4,730,000円", run_.First("図書室を建てました"));

			// the palette's 環境 tab (its road cell): 木 can be built 30 times, then 29
			string[] tab0 = run_.Frames.Where(f => f.Contains("[image 60x29 map_03_road00 0,29]")).ToArray();
			Assert.Equal("30", CountLeft(tab0.First()));
			Assert.Equal("29", CountLeft(tab0.Last()));
		}

		[Fact]
		public void TooLittleMoney_OrAnOccupiedCell_SaysWhy_AndPlacesNothing()
		{
			Assert.Equal(0, run_.Exit);
			Assert.Contains("資金 5,000,000円", run_.First("お金が足りません!!"));
			Assert.DoesNotContain(run_.Frames, f => f.Contains("時計塔を建てました"));

			string occupied = run_.First("そこには建てられません");
			Assert.Contains("資金 4,980,000円", occupied);
			Assert.DoesNotContain("図書室を建てました", occupied);
		}

		[Fact]
		public void AClassRoom_LeavesThePalette_OnceTheGradeHasItsClasses()
		{
			Assert.Equal(0, run_.Exit);
			int built = Array.FindIndex(run_.Frames, f => f.Contains("1年教室を建てました"));
			Assert.Contains("資金 4,430,000円", run_.Frames[built]);
			// back on the 施設 tab, its first cell (under the cursor) is now the second grade's
			string palette = run_.Frames.Skip(built).First(f => f.Contains("環境"));
			Assert.Matches(@"\n8,\d+ 2年教室\n", palette);
			// the facility list of its kind counts its members (none: the student is in the second grade)
			Assert.Matches(@"所属人数\n.*\n28,132 1年教室\n190,132 0人\n", run_.Frames[^1]);
		}

		[Fact]
		public void ABuildingsScreenAndTheInfoScreen_OpenAndBackOut()
		{
			Assert.Equal(0, run_.Exit);
			int bill = Array.FindIndex(run_.Frames, f => f.Contains("施設の情報"));
			Assert.Matches(@"\n\d+,\d+ 木\n", run_.Frames[bill]);
			Assert.Contains("近くを通る人にリラックス", run_.Frames[bill]);
			Assert.Contains(run_.Frames.Skip(bill), f => f.Contains("forms: form.GameForm\n"));

			int info = Array.FindIndex(run_.Frames, f => f.Contains("施設の詳細"));
			Assert.Contains("校内 1個", run_.Frames[info]);
			Assert.Contains("維持費", run_.Frames[info]);
			Assert.Contains(run_.Frames.Skip(info), f => f.Contains("環境") && !f.Contains("施設の詳細"));
		}

		[Fact]
		public void ATapOnAnotherCellThanTheCursors_SelectsItWithoutDeciding()
		{
			// the cursor moved down a row to 花壇, then 通路's cell tapped once
			var (exit, output) = Play.Run(Play.NewSave(), Play.ToMap + " ok wait:建築 2 ok 5 down 2 tap:80,110", "--frames 5");
			Assert.Equal(0, exit);
			Assert.Contains("\n8,286 通路\n", output);
			Assert.DoesNotContain("これから通路を敷きます", output);
		}

		// the digits (imgNum, 8 wide from x 9) drawn in the palette's second cell
		private static string CountLeft(string frame)
		{
			return string.Concat(Regex.Matches(frame, @"(?m)^1[78]\d,93 \[image 8x10 other_12_num (\d+),12\]")
				.Select(m => (int.Parse(m.Groups[1].Value) - 9) / 8));
		}
	}
}
