using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	public class MapTests
	{
		// A fresh save through the set-up: the friend sign-up put off, a name, another face and gender,
		// ゲーム開始, the first field, a school name, another boys' uniform, 次へ進む.
		private const string NewGame = "form:TitleForm wait:ﾌﾚﾝﾄﾞ登録 back 2 wait:ゲーム開始 text:佐藤花子 ok 2 down 2 right 2 down 2 right 2 down 2 down 2 ok 2"
			+ " wait:ｸﾘｱﾎﾟｲﾝﾄ ok 2 wait:次へ進む text:ひまわり学園 ok 2 down 2 right 2 down 2 down 2 ok form:GameForm 3";

		[Fact]
		public void NewGameReachesTheMap_OkOpensTheMenu_BackClosesIt_MapShowsTheOverviewAndMovesThePointer()
		{
			var (exit, output) = Play.Run(Play.NewSave(),
				NewGame + " ok wait:ｼｽﾃﾑ 2 back form:GameForm 2 ok wait:ｼｽﾃﾑ 2 down 2 down 2 down 2 down 2 ok wait:通路 right 2 right 2 down 4",
				"--show each --frames 1");
			Assert.Equal(0, exit);
			string[] frames = output.Split("== frame ");

			int menu = Array.FindIndex(frames, f => f.Contains("ｼｽﾃﾑ"));
			Assert.True(menu > 0);
			foreach (string entry in new[] { "建築", "運営", "校内", "一覧", "ﾏｯﾌﾟ", "ｼｽﾃﾑ" })
			{
				Assert.Contains(entry, frames[menu]);
			}
			Assert.Contains(frames.Skip(menu), f => f.Contains("forms: form.GameForm\n") && f.Contains("[image 240x"));

			string[] overview = frames.Where(f => f.Contains("桜ヶ丘 ひまわり学園")).ToArray();
			Assert.NotEmpty(overview);
			// the pointer's cross and the camera box on the minimap, first and last
			Assert.True(X(overview.Last(), @"\[box 0x4\]") > X(overview.First(), @"\[box 0x4\]"));
			Assert.True(X(overview.Last(), @"\[box [1-9]\d*x[1-9]\d*\]") > X(overview.First(), @"\[box [1-9]\d*x[1-9]\d*\]"));
		}

		private static int X(string frame, string what)
		{
			Match m = Regex.Matches(frame, @"(?m)^(-?\d+),-?\d+ " + what).Last();
			return int.Parse(m.Groups[1].Value);
		}
	}
}
