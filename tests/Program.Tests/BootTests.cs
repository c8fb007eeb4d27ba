using System.IO;
using Xunit;

namespace Program.Tests
{
	public class BootTests
	{
		[Fact]
		public void FirstBootRegistersLoadsAndReachesTheTitle_SecondBootReadsTheSystemSave()
		{
			string save = Play.NewSave();
			var (exit, output) = Play.Run(save, "form:TitleForm", "--show each --frames 1");
			Assert.Equal(0, exit);
			Assert.Contains("認証中", output);
			Assert.Contains("ｱﾌﾟﾘ起動中", output);
			Assert.Contains("load_00_logo", output);
			Assert.Contains("forms: form.TitleForm", output);

			// The countdown reset by the registration has moved on: no registration this time.
			(exit, output) = Play.Run(save, "form:TitleForm", "--show each --frames 1");
			Assert.Equal(0, exit);
			Assert.DoesNotContain("認証中", output);
			Assert.Contains("forms: form.TitleForm", output);
		}

		[Fact]
		public void AMissingPackShowsTheLoadErrorAndEndsWithoutACrash()
		{
			string program = Play.CopyProgram();
			File.Delete(Path.Combine(program, "assets", "face.dat"));
			var (exit, output) = Play.Run(Play.NewSave(), "wait:読み込みに失敗しました。b6300 ok", "--frames 5", program);
			Assert.Equal(0, exit);
			Assert.DoesNotContain("dialog", output);
			Assert.Contains("terminated", output);
		}
	}
}
