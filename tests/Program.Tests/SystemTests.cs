using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using kairo.unity.form;
using kairo.unity.ui;
using Xunit;

namespace Program.Tests
{
	public class SystemTests
	{
		// The main menu opens on its first entry (建築) and remembers the last one; ｼｽﾃﾑ is above 建築.
		// Time passes only while the bare map is on top (a week in 20 frames), so the steps leave it at once.
		private const string Palette = " ok wait:ｼｽﾃﾑ 2 ok wait:通路 2 back form:GameForm";

		[Fact]
		public void SettingsSurviveARestart_CurrencyShowsDollars_HelpPages_HighScoreIsRefused_QuitEndsTheGame()
		{
			string save = Play.NewSave();
			// The build palette in yen; 設定変更: 画面 → 描画優先, ｽﾋﾟｰﾄﾞ stays (locked), BGM 3 → 1,
			// 効果音 3 → 5, 通貨単位 → ドル, 画面回転 refused; back saves (ｼｽﾃﾑ reached from 建築 by up and ok in
			// one frame). The palette in dollars; 遊び方 forward and back round the ends; ﾊｲｽｺｱ; セーブ; ｹﾞｰﾑ終了 → はい.
			string input = Play.ToMap + Palette
				+ " ok wait:ｼｽﾃﾑ 2 key:1179648 4 down 2 ok 4 right 2 down 2 right 2 down 2 left 2 left 2 down 2 right 2 right 2"
				+ " down 2 right 2 down 2 right 4 back form:GameForm"
				+ " ok wait:ｼｽﾃﾑ 2 down 2 ok wait:通路 2 back form:GameForm"
				+ " ok wait:ｼｽﾃﾑ 2 up 2 ok 4 down 2 ok 4 right 2 left 2 left 4 back form:GameForm"
				+ " ok wait:ｼｽﾃﾑ 2 ok 4 down 2 ok wait:でご利用いただけます!! 2 ok 4 up 2 up 2 up 2 ok wait:ゲームセーブ完了 back form:GameForm"
				+ " ok wait:ｼｽﾃﾑ 2 ok 4 up 2 ok wait:ゲームを終了します left 2 ok";
			var (exit, output) = Play.Run(save, input, "--show each --frames 5");
			Assert.Equal(0, exit);
			string[] frames = output.Split("== frame ");
			string[] palette = frames.Where(f => f.Contains("通路")).ToArray();
			long yen = long.Parse(Regex.Match(palette.First(), @"(?m)^\d+,\d+ ([\d,]+)円$").Groups[1].Value.Replace(",", ""));
			Assert.Matches(@"(?m)^\d+,\d+ \$" + (yen / 100).ToString("N0") + "$", palette.Last());
			Assert.Contains(frames, f => f.Contains("横画面モードは") && f.Contains("正式版でご利用頂けます!!"));
			Assert.Contains(frames, f => f.Contains("遊び方 2/32") && f.Contains("▼ゲームの流れ"));
			Assert.Contains(frames, f => f.Contains("遊び方 32/32") && f.Contains("このゲームについて") && f.Contains("名門ポケット学院2 Lite"));
			Assert.Contains(frames, f => f.Contains("ハイスコア機能は正式版") && f.Contains("でご利用いただけます!!"));
			// after the message the system menu is back
			int refused = Array.FindLastIndex(frames, f => f.Contains("ハイスコア機能は正式版"));
			Assert.Contains(frames.Skip(refused), f => f.Contains("ﾊｲｽｺｱ") && f.Contains("ｹﾞｰﾑ終了"));
			Assert.Contains("forms: \n", frames.Last());
			Assert.EndsWith("terminated", output.TrimEnd());

			(exit, output) = Play.Run(save, "form:FriendForm back form:SubForm 3 ok form:GameForm 3 ok wait:ｼｽﾃﾑ 2 ok 4 down 2 ok wait:設定変更 2");
			Assert.Equal(0, exit);
			// a chosen value is drawn on its highlight
			Assert.Matches(@"\[rect 54x14\]\n\d+,\d+ 描画優先\n", output);
			Assert.Matches(@"\d+,\d+ BGM\n\d+,\d+ 1\n", output);
			Assert.Matches(@"\d+,\d+ 効果音\n\d+,\d+ 5\n", output);
			Assert.Matches(@"\[rect 54x14\]\n\d+,\d+ ドル\n", output);
			Assert.Matches(@"\[rect 54x14\]\n\d+,\d+ 普通\n", output);
			Assert.Matches(@"\[rect 54x14\]\n\d+,\d+ 自動\n", output);
		}

		[Fact]
		public void OtherLanguagesShowMoneyIn币_AndTheLanguagePackInRecordStore1Translates()
		{
			string save = Play.NewSave();
			Directory.CreateDirectory(Path.Combine(save, "rs1"));
			using (ZipArchive zip = ZipFile.Open(Path.Combine(save, "rs1", "0.bin"), ZipArchiveMode.Create))
			{
				using (StreamWriter w = new StreamWriter(zip.CreateEntry("softkey.txt").Open()))
				{
					w.Write("戻る\tBack\t返回\n");
				}
				using (StreamWriter w = new StreamWriter(zip.CreateEntry("text.txt").Open()))
				{
					w.Write("遊び方\tHow to play\t玩法\n");
				}
			}
			var (exit, output) = Play.Run(save, Play.ToMap + Palette + " ok wait:ｼｽﾃﾑ 2 up 2 ok 4 down 2 down 2 ok wait:1/32 2",
				"--show each --frames 1 --lang zh-CN");
			Assert.Equal(0, exit);
			string[] frames = output.Split("== frame ");
			Assert.Contains(frames, f => f.Contains("通路") && Regex.IsMatch(f, @"(?m)^\d+,\d+ [\d,]+币$"));
			Assert.Contains("玩法 1/32", frames.Last());
		}

		/// <summary>
		/// In this process as run/ drives it, since nothing a player reaches yet plays a jingle: the music
		/// channel is muted while the jingle plays and for jingleWait_ frames after, then gets its level back.
		/// </summary>
		[Fact]
		public void AJingleMutesTheMusicUntilItEndsAndTheWaitRunsOut()
		{
			kairo.unity.io.RecordStore.Folder = Play.NewSave();
			main.Main app = new main.Main();
			app.Start();
			FormManagerBase fm = app.GetFormManager();
			Func<bool> atTitle = () => fm.GetFormsNum() > 0 && fm.GetForm(0) is form.TitleForm;
			for (int i = 0; i < 1200 && !atTitle(); i++)
			{
				Frame(app);
			}
			Assert.True(atTitle());
			SoundPlayer sp = SoundPlayer.GetInstance();
			main.AppData apdat = main.AppData.GetInstance();
			// the fresh system save's level 3
			Assert.Equal(153, sp.GetVolume(0));

			apdat.PlayBgm(0);
			apdat.PlayJingle(19);
			SoundBase jingle = apdat.resSound_.sound[19];
			int playing = 0;
			int after = 0;
			while (sp.GetVolume(0) == 0 && playing + after < 200)
			{
				Frame(app);
				if (jingle.GetState() == 2)
				{
					playing++;
				}
				else
				{
					after++;
				}
			}
			app.OnApplicationQuit();
			Assert.True(playing > 10, "muted while playing: " + playing + " frames");
			// jingleWait_ 20 counts down to 0 (21 frames); the frame the jingle stops in may count once more
			Assert.InRange(after, 21, 22);
			Assert.Equal(153, sp.GetVolume(0));
			Assert.Null(main.Main.GetJingle());
		}

		private static void Frame(main.Main app)
		{
			Canvas.GetInstance().SetInput(0);
			app.Update();
			app.OnPostRender();
		}
	}
}
