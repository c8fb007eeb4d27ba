using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	/// <summary>The online services: registration, version check, friends, purchases and ads.</summary>
	public class OnlineTests
	{
		/// <summary>A run with the stand-in server's settings ("NAME=value") and the log (--debug) kept.</summary>
		private static (int exit, string output, string log) Run(string save, string input, params string[] env)
		{
			return Play.RunWith(save, input, "--show each --debug", null, env);
		}

		[Fact]
		public void FirstStartRegistersAndAsksForAFriendId_TheSignUpIsKeptAndTheListToppedUpFromTheServer()
		{
			string server = "GAMESERVER_FILE=" + Path.Combine(Play.NewSave(), "server.txt");
			string taro = Play.NewSave();
			string hanako = Play.NewSave();

			var (exit, output, log) = Run(taro, "form:FriendForm text:Taro ok 2 ok 60", server);
			Assert.Equal(0, exit);
			Assert.True(output.IndexOf("認証中") < output.IndexOf("ﾌﾚﾝﾄﾞ登録"));
			Assert.Contains("で登録しました", output);
			Assert.DoesNotContain("ﾊﾞｰｼﾞｮﾝｱｯﾌﾟ", output);
			Assert.DoesNotContain("request browser", output);

			// Declined: asked again at the next start, and the list is topped up all the same.
			(exit, output, log) = Run(hanako, "form:FriendForm back 60", server);
			Assert.Equal(0, exit);
			Assert.Contains("ﾌﾚﾝﾄﾞ 1/5: Taro", log);
			(exit, output, log) = Run(hanako, "form:FriendForm text:Hanako ok 2 ok 60", server);
			Assert.Equal(0, exit);
			Assert.Contains("で登録しました", output);

			// Taro's next start: logged in again (the server kept the user), no sign-up, Hanako added.
			(exit, output, log) = Run(taro, "form:TitleForm 100", server);
			Assert.Equal(0, exit);
			Assert.DoesNotContain("ﾌﾚﾝﾄﾞ登録", output);
			Assert.DoesNotContain("refused", log);
			Assert.Contains("ﾌﾚﾝﾄﾞ 1/5: Hanako", log);
		}

		[Fact]
		public void ANewerLatestVersionShowsTheDialogOpensTheStorePageAndEndsTheStart()
		{
			var (exit, output, _) = Run(Play.NewSave(), "wait:ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います 2 ok 10", "GAMESERVER_LATEST_VERSION=101");
			Assert.Equal(0, exit);
			string after = output.Substring(output.LastIndexOf("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
			Assert.Contains("request browser market://details?id=", after);
			Assert.Contains("terminated", after);
			Assert.DoesNotContain("ﾌﾚﾝﾄﾞ登録", output);
		}

		[Fact]
		public void AFailedRegistrationShowsTheHttpErrorAndStaysDue_ANotDueStartNeedsNoServer()
		{
			string save = Play.NewSave();
			var (exit, output, _) = Run(save, "form:TitleForm", "GAMESERVER_DOWN=1");
			Assert.Equal(0, exit);
			Assert.Contains("認証中", output);
			Assert.Contains("dialog ｴﾗｰ: 通信に失敗しました。\nserver down", output.Replace("\r", ""));
			Assert.Contains("terminated", output);
			Assert.DoesNotContain("TitleForm", output);

			(exit, output, _) = Run(save, "form:TitleForm");
			Assert.Equal(0, exit);
			Assert.Contains("認証中", output);

			(exit, output, _) = Run(save, "form:TitleForm", "GAMESERVER_DOWN=1");
			Assert.Equal(0, exit);
			Assert.DoesNotContain("認証中", output);
			Assert.DoesNotContain("dialog", output);
		}

		[Fact]
		public void NothingIsPaid_SoItem0StaysUnprovidedAndTheAdBannerTakesItsHeight()
		{
			var (exit, output, log) = Run(Play.NewSave(), "form:TitleForm 60");
			Assert.Equal(0, exit);
			Assert.Contains("広告削除 未購入", log);
			Assert.Contains("request admob", output);
			// The boot form fills the game view: with the 50-pixel banner below it, the view leaves at
			// least 50 of the 400-pixel screen.
			int viewHeight = int.Parse(Regex.Match(output, @"forms: BootForm:\d\n0,0 \[rect 240x(\d+)\]").Groups[1].Value);
			Assert.True(viewHeight <= 400 - 50, "view height " + viewHeight);
		}
	}
}
