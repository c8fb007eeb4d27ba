using System.IO;
using java.io;
using kairo.unity.util;
using main;
using Xunit;

namespace Program.Tests
{
	public class DebugTests
	{
		// A fresh save to the map: boot, the set-up with its defaults, the friend sign-up put off.
		private const string NewGame = "form:TitleForm wait:ゲーム開始 ok 2 down 1 down 1 down 1 down 1 ok 2 ok 2 down 1 down 1 down 1 ok 2 form:FriendForm back 3";
		// From the map: the main menu, ｼｽﾃﾑ, then セーブ with the next record write failing.
		private const string FailedSave = " ok 3 up 3 ok 5 failwrite ok";

		[Fact]
		public void TheDebugWindowOpensTheFundsEditor_WhichStepsTheSchoolsFundsBy10000()
		{
			// main menu, debug key, row 6 (資金増額), ok; two steps up and one down; back; the editor again
			string input = NewGame + " ok 3 key:512 3 down 1 down 1 down 1 down 1 down 1 down 1 ok 3 right 2 right 2 left 2 soft2 3 ok 3";
			var (exit, output) = Play.Run(Play.NewSave(), input, "--debug --show each --frames 1");
			Assert.Equal(0, exit);
			Assert.Contains("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ 1", output);
			string[] frames = output.Split("== frame");
			Assert.Contains(frames, f => f.Contains("form.DebugForm") && f.Contains("120,10 5,000,000 円"));
			Assert.Contains(frames, f => f.Contains("form.DebugForm") && f.Contains("120,10 5,020,000 円"));
			// opened again, the editor shows the funds it left behind
			Assert.Contains("forms: form.GameForm > SubForm:9 > form.DebugForm\n", frames[^1].Replace("\r", ""));
			Assert.Contains("120,10 5,010,000 円", frames[^1]);
		}

		[Fact]
		public void TheDebugWindowsMoveRowGrantsEachWayOfMovingAndKit_AndSchoolInfoNamesThem()
		{
			// main menu, debug key, row 8 (移動): each value 1-9 confirmed; back; 校内 → 学校情報 → 制服など
			string input = NewGame + " ok 3 key:512 3" + string.Concat(System.Linq.Enumerable.Repeat(" down 1", 8))
				+ string.Concat(System.Linq.Enumerable.Repeat(" right 2 ok 2", 9)) + " back 3 soft1 wait:建築 " + ListSteps.SchoolInfo + " right 3";
			var (exit, output, log) = Play.RunWith(Play.NewSave(), input, "--debug --show each --frames 1", null);
			Assert.Equal(0, exit);
			Assert.Contains(" 移動 ﾍﾘｺﾌﾟﾀｰ 有効\n", output);
			Assert.Contains(" 行動 天体観測 有効\n", output);
			string info = output.Substring(output.LastIndexOf("== frame"));
			foreach (string name in new[] { "自転車", "ﾊﾞｲｸ", "自動車", "ﾊﾞｽ", "船", "釣り", "写生", "天体観測" })
			{
				Assert.Contains(" " + name + "\n", info);
			}
			Assert.Equal(8, info.Split(" ○\n").Length - 1);
			Assert.DoesNotContain("at form.SubForm", log);
		}

		[Fact]
		public void ANameLongerThan14CharactersIsCutTo14()
		{
			var (exit, output) = Play.Run(Play.NewSave(), "form:TitleForm wait:ゲーム開始 text:ABCDEFGHIJKLMNOPQRSTUVWXYZ ok 2", "--frames 1");
			Assert.Equal(0, exit);
			Assert.Contains(" ABCDEFGHIJKLMN\n", output.Replace("\r", ""));
		}

		[Fact]
		public void AnExceptionInAFrameShowsTheDialogAndKeepsTheLast1024CharactersOfTheLog_Key2048ShowsSpForm()
		{
			string save = Play.NewSave();
			Assert.Equal(0, Play.Run(save, NewGame + " ok 3 up 3 ok 5 ok wait:ゲームセーブ完了", "--frames 1").exit);
			// an older log of 1000 characters in the system save
			string record = Path.Combine(save, "rs0", "0.bin");
			InputStream stream = new InputStream(File.ReadAllBytes(record));
			SaveData sys = SaveData.Read(StreamUtil.Read(stream, true));
			byte[] rest = StreamUtil.Read(stream, false);
			sys.strs[10] = new string('x', 1000);
			OutputStream os = new OutputStream();
			StreamUtil.Write(os, sys.Write(), true);
			StreamUtil.Write(os, rest, false);
			File.WriteAllBytes(record, os.ToByteArray());
			// a damaged game save
			string game = Path.Combine(save, "rs0", "1.bin");
			byte[] bytes = File.ReadAllBytes(game);
			System.Array.Fill(bytes, (byte)0xff, 0x30, 0x20);
			File.WriteAllBytes(game, bytes);

			// the title reads the save in its first frame, which fails; key 2048 is held then
			var (exit, output) = Play.Run(save, "form:TitleForm key:2048 5", "--frames 1");
			Assert.Equal(0, exit);
			Assert.Contains("dialog ｴﾗｰ: エラーが発生しました。", output);
			Assert.Contains("forms: form.SpForm", output);
			Assert.Contains("at main.AppData.LoadGame()", output);
			Assert.DoesNotContain("terminated", output);

			string log = SaveData.Read(StreamUtil.Read(new InputStream(File.ReadAllBytes(record)), true)).strs[10];
			Assert.Equal(1024, log.Length);
			Assert.StartsWith("xxx", log);
			Assert.Contains("at main.AppData.LoadGame()", log);
			Assert.EndsWith(":form.TitleForm\n", log);
		}

		[Fact]
		public void AFailedRecordWriteIsRetriedAfterFreeingThePacks_AndTheGameGoesOn()
		{
			string save = Play.NewSave();
			var (exit, output) = Play.Run(save, Play.ToMap + FailedSave + " wait:ゲームセーブ完了 5 ok 5 ok 5", "--frames 1 --show each");
			Assert.Equal(0, exit);
			// the common pack freed for the retry came back from record store 1: the main menu opens again
			Assert.DoesNotContain("dialog", output);
			Assert.DoesNotContain("terminated", output);
			string last = output.Substring(output.LastIndexOf("== frame")).Replace("\r", "");
			Assert.Contains("forms: form.GameForm > SubForm:9\n", last);
			Assert.Contains("ｼｽﾃﾑ", last);

			// the retry wrote the game save: 続きから restores the school
			(exit, output) = Play.Run(save, "form:FriendForm back form:SubForm 3 ok form:GameForm 3 ok 3 up 3 ok 5");
			Assert.Equal(0, exit);
			Assert.Contains("ひまわり学園", output);
		}

		[Fact]
		public void BootsLoadErrorWithKey2048ShowsSpFormWithTheException()
		{
			string program = Play.CopyProgram();
			File.Delete(Path.Combine(program, "assets", "face.dat"));
			// the step after "b" is BootForm.errorFunc_, which the drawing thread writes too: not waited for
			var (exit, output) = Play.Run(Play.NewSave(), "wait:読み込みに失敗しました。b ok key:2048 3", "--frames 1", program);
			Assert.Equal(0, exit);
			Assert.Contains("forms: form.SpForm", output);
			Assert.Contains("face.dat", output);
			Assert.DoesNotContain("terminated", output);
		}
	}
}
