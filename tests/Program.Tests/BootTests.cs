/*
 * Runs the program end to end through Play.Run against a fresh save folder, then checks the
 * printed output and the files left in the save's rs1 folder. Two tests run twice on the same
 * save, so the second run sees what the first one wrote. Two tests delete an asset from a program
 * folder made by Play.CopyProgram to force a failure. Exit code 0 is expected even when the start
 * fails.
 */
using System.IO;
using Xunit;

namespace Program.Tests
{
	public class BootTests
	{
		[Fact]
		public void FirstBootRegistersDownloadsLoadsAndReachesTheTitle_SecondBootReadsTheSystemSaveAndTheDownloadedLanguagePack()
		{
			string save = Play.NewSave();
			var (exit, output) = Play.Run(save, "form:TitleForm", "--show each --frames 1");
			Assert.Equal(0, exit);
			Assert.Contains("認証中", output);
			Assert.Contains("ﾃﾞｰﾀ取得中", output);
			Assert.Contains("ｱﾌﾟﾘ起動中", output);
			Assert.Contains("load_00_logo", output);
			Assert.Contains("forms: form.TitleForm", output);
			// record store 1 holds the server's data files in record order
			Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "assets", "com.dat")), File.ReadAllBytes(Path.Combine(save, "rs1", "1.bin")));
			// A full first boot leaves five records, and the failed-download test below expects
			// this same count once its retry finishes.
			Assert.Equal(5, Directory.GetFiles(Path.Combine(save, "rs1")).Length);

			// The countdown reset by the registration has moved on: no registration this time, no download;
			// the language pack downloaded translates.
			(exit, output) = Play.Run(save, "form:TitleForm", "--show each --frames 1 --lang en-US");
			Assert.Equal(0, exit);
			Assert.DoesNotContain("認証中", output);
			Assert.DoesNotContain("ﾃﾞｰﾀ取得中", output);
			Assert.DoesNotContain("Downloading", output);
			// The English start message is matched with its drawn position 76,144 as well as its
			// text, so moving that label also fails the test.
			Assert.Contains("76,144 Starting", output);
			Assert.Contains("forms: form.TitleForm", output);
		}

		[Fact]
		public void AFailedDownloadShowsTheHttpError_TheNextStartFetchesOnlyWhatIsMissing()
		{
			string program = Play.CopyProgram();
			// Without game.dat the download stops partway, and only 3 of the 5 records get
			// written.
			File.Delete(Path.Combine(program, "assets", "game.dat"));
			string save = Play.NewSave();
			var (exit, output) = Play.Run(save, "form:TitleForm", "--frames 5", program);
			Assert.Equal(0, exit);
			Assert.Contains("dialog ｴﾗｰ: 通信に失敗しました。", output);
			Assert.Contains("terminated", output);
			Assert.Equal(3, Directory.GetFiles(Path.Combine(save, "rs1")).Length);
			// Record 0 is emptied so the next run can show whether records that already exist are
			// rewritten or kept.
			File.WriteAllBytes(Path.Combine(save, "rs1", "0.bin"), new byte[0]);

			(exit, output) = Play.Run(save, "form:TitleForm", "--show each --frames 1");
			Assert.Equal(0, exit);
			Assert.Contains("ﾃﾞｰﾀ取得中", output);
			Assert.Contains("forms: form.TitleForm", output);
			Assert.Equal(5, Directory.GetFiles(Path.Combine(save, "rs1")).Length);
			// the records already there were kept
			Assert.Empty(File.ReadAllBytes(Path.Combine(save, "rs1", "0.bin")));
		}

		[Fact]
		public void AMissingPackShowsTheLoadErrorAndEndsWithoutACrash()
		{
			string program = Play.CopyProgram();
			File.Delete(Path.Combine(program, "assets", "face.dat"));
			// The run waits for the load error text. Unlike the download failure, no dialog line
			// may appear, yet the program still ends with exit code 0 and prints terminated.
			var (exit, output) = Play.Run(Play.NewSave(), "wait:読み込みに失敗しました。b ok", "--frames 5", program);
			Assert.Equal(0, exit);
			Assert.DoesNotContain("dialog", output);
			Assert.Contains("terminated", output);
		}
	}
}
