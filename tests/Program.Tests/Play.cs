using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Program.Tests
{
	/// <summary>Runs the start program (run/) the way a player does, in a process of its own.</summary>
	public static class Play
	{
		/// <summary>Steps from a fresh save to the map of a new school named ひまわり学園.</summary>
		public const string ToMap = "form:TitleForm form:FriendForm back 2 wait:ゲーム開始 text:佐藤花子 ok 2 down 2 right 2 down 2 right 2 down 2 down 2 ok 2 wait:ｸﾘｱﾎﾟｲﾝﾄ ok 2 wait:次へ進む text:ひまわり学園 ok 2 down 2 right 2 down 2 down 2 ok form:GameForm 3";

		public static string NewSave()
		{
			string dir = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Runs Run.dll from dir (default: beside the tests) and returns its exit code and output.</summary>
		public static (int exit, string output) Run(string save, string input, string options = "", string dir = null)
		{
			var (exit, output, _) = RunWith(save, input, options, dir);
			return (exit, output);
		}

		/// <summary>As Run, with settings for the run's environment ("NAME=value") and its log (standard error) kept.</summary>
		public static (int exit, string output, string log) RunWith(string save, string input, string options, string dir, params string[] env)
		{
			dir ??= AppContext.BaseDirectory;
			ProcessStartInfo psi = new ProcessStartInfo("dotnet")
			{
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			psi.ArgumentList.Add(Path.Combine(dir, "Run.dll"));
			psi.ArgumentList.Add("--save");
			psi.ArgumentList.Add(save);
			psi.ArgumentList.Add("--input");
			psi.ArgumentList.Add(input);
			foreach (string o in options.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				psi.ArgumentList.Add(o);
			}
			foreach (string e in env)
			{
				psi.Environment[e.Substring(0, e.IndexOf('='))] = e.Substring(e.IndexOf('=') + 1);
			}
			using Process p = Process.Start(psi);
			Task<string> log = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return (p.ExitCode, output, log.Result);
		}

		/// <summary>A copy of the program beside the tests, for runs that change its files.</summary>
		public static string CopyProgram()
		{
			string dir = NewSave();
			foreach (string f in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(dir, Path.GetRelativePath(AppContext.BaseDirectory, f));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(f, to);
			}
			return dir;
		}
	}
}
