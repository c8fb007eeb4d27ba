using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	public class TouchTests
	{
		/// <summary>The last line drawn that matches the pattern, in the output of a run.</summary>
		private static string Last(string output, string pattern)
		{
			MatchCollection m = Regex.Matches(output, pattern);
			return m.Count == 0 ? null : m[m.Count - 1].Value;
		}

		[Fact]
		public void TapsOpenTheMenuAndAnEntry_TheOverviewDragMovesThePointer_ASliderDragSetsItsLevel()
		{
			// A tap on the map opens the menu, a tap beside it closes it; ﾏｯﾌﾟ is chosen by tapping it twice (select, then decide).
			var (exit, output) = Play.Run(Play.NewSave(), Play.ToMap
				+ " tap:120,150 wait:ｼｽﾃﾑ 2 tap:5,5 2 tap:120,150 wait:ｼｽﾃﾑ 2 up 2 ok 3 down 2 ok wait:効果音 drag:125,140,179,140 3 drag:170,164,121,164 3"
				+ " back 3 tap:120,150 wait:ｼｽﾃﾑ 2 tap:30,140 3 tap:30,140 wait:通路 2 drag:119,164,150,190 3",
				"--show each --frames 1");
			Assert.Equal(0, exit);
			// The pointer cross of the overview followed the drag from its centre.
			Assert.Contains("119,164 [box 0x4]", output);
			Assert.Contains("150,188 [box 0x4]", output);
			// BGM went from 3 to the slider's end (5), 効果音 to its start (0).
			Assert.Equal("76,135 5", Last(output, "76,135 \\d"));
			Assert.Equal("76,159 0", Last(output, "76,159 \\d"));
		}

		[Fact]
		public void TheUniformWindowsRows_AreTheRowsTapped_TheTopOneRenamesTheSchool()
		{
			// 校内 → 学校情報 → 制服など → 決定: the girls' row, the boys' row; then the top row; back to the first page
			var (exit, output) = Play.Run(Play.NewSave(), Play.ToMap + " soft1 wait:建築 " + ListSteps.SchoolInfo
				+ " right 3 ok wait:新しい制服 3 tap:180,190 3 tap:180,165 3 text:もみじ学園 tap:150,140 5 back 5 left 3",
				"--show each --frames 1");
			Assert.Equal(0, exit);
			string[] frames = ListSteps.Frames(output);
			int boys = Array.FindLastIndex(frames, f => f.Contains("← → キーで制服を変更"));
			Assert.Contains("157,158 [rect 46x14]", frames[boys]);
			Assert.Contains("48,109 もみじ学園", frames[^1]);
		}
	}
}
