using System;
using Xunit;

namespace Program.Tests
{
	public class TitleTests
	{
		// The online service asks for a friend sign-up at each start; back puts it off.
		private const string Start = "form:FriendForm back ";
		// Main menu → ｼｽﾃﾑ (up from the first entry) → セーブ.
		private const string Save = " ok 3 up 3 ok 3 ok wait:ゲームセーブ完了";

		// The set-up with its defaults and school name `school`, to the map.
		private static string NewGame(string school)
		{
			return Start + "wait:ゲーム開始 3 up 3 ok 3 ok wait:学校名 3 text:" + school + " ok 3 up 3 ok form:GameForm 3";
		}

		private static string LastFrame(string output)
		{
			return output.Substring(output.LastIndexOf("== frame", StringComparison.Ordinal));
		}

		// The last printed frame that draws text.
		private static string FrameWith(string output, string text)
		{
			int at = output.LastIndexOf(text, StringComparison.Ordinal);
			int start = output.LastIndexOf("== frame", at, StringComparison.Ordinal);
			int end = output.IndexOf("== frame", at, StringComparison.Ordinal);
			return output.Substring(start, (end < 0 ? output.Length : end) - start);
		}

		[Fact]
		public void NewGameSetsUpTheFirstStudentFieldSchoolAndUniformsAndOpensTheMap()
		{
			var (exit, output) = Play.Run(Play.NewSave(),
				Start + "wait:ゲーム開始 text:鈴木花子 ok 3 down 3 right 3 down 3 right 3 down 3 right 3 down 3 ok 3"
				+ " ok wait:学校名 3 text:ひまわり高校 ok 3 down 3 right 3 down 3 down 3 ok form:GameForm 3"
				+ " ok 3 up 3 up 3 ok 5", "--show each");
			Assert.Equal(0, exit);
			string student = FrameWith(output, "ゲーム開始");
			foreach (string s in new[] { "鈴木花子", "その 2", "女の子", "秀才" })
			{
				Assert.Contains(s, student);
			}
			// Lite: the first field only
			Assert.Contains("1.桜ヶ丘", output);
			Assert.DoesNotContain("2.湖畔", output);
			string school = FrameWith(output, "次へ進む");
			foreach (string s in new[] { "ひまわり高校", "その 2", "その 1" })
			{
				Assert.Contains(s, school);
			}
			// ﾏｯﾌﾟ on the map: the overview names the field and the school
			Assert.Contains("桜ヶ丘 ひまわり高校", LastFrame(output));
		}

		[Fact]
		public void ASavedGameContinuesAfterARestart()
		{
			string save = Play.NewSave();
			var (exit, _) = Play.Run(save, NewGame("青空学園") + Save);
			Assert.Equal(0, exit);

			// 続きから; the main menu opens on ｼｽﾃﾑ as it was saved, ﾏｯﾌﾟ is above it
			(exit, string output) = Play.Run(save, Start + "form:SubForm 3 ok form:GameForm 3 ok 3 up 3 ok 5");
			Assert.Equal(0, exit);
			Assert.Contains("桜ヶ丘 青空学園", output);
		}

		[Fact]
		public void NewGameAfterItsConfirmationKeepsTheSave_DeleteRemovesIt()
		{
			string save = Play.NewSave();
			Assert.Equal(0, Play.Run(save, NewGame("青空学園") + Save).exit);

			// 最初から, はい: a fresh set-up; the save stays until the next save
			var (exit, output) = Play.Run(save, Start + "form:SubForm 3 down 3 ok 3 left 3 ok wait:ゲーム開始", "--show each");
			Assert.Equal(0, exit);
			Assert.Contains("上書きされます", output);
			Assert.Contains("山田 太郎", LastFrame(output));

			// 削除する, はい: back to the title without the save menu
			(exit, output) = Play.Run(save, Start + "form:SubForm 3 down 3 down 3 ok 3 left 3 ok 3 form:TitleForm 5", "--show each");
			Assert.Equal(0, exit);
			Assert.Contains("消えてしまいます", output);
			Assert.Contains("forms: form.TitleForm\n", LastFrame(output));

			(exit, output) = Play.Run(save, Start + "wait:ゲーム開始", "--show each");
			Assert.Equal(0, exit);
			Assert.DoesNotContain("続きから", output);
		}

		[Fact]
		public void EmptyNamesKeepTheNamesBefore()
		{
			var (exit, output) = Play.Run(Play.NewSave(),
				Start + "wait:ゲーム開始 text: ok 3 up 3 ok 3 ok wait:学校名 3 text: ok 5", "--show each");
			Assert.Equal(0, exit);
			Assert.Contains("山田 太郎", output);
			Assert.Contains("さくら学園", LastFrame(output));
			Assert.DoesNotContain("dialog", output);
		}
	}
}
