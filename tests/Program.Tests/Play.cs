using System;
using System.Diagnostics;
using System.IO;

namespace Program.Tests
{
	/// <summary>Runs the start program (run/) the way a player does, in a process of its own.</summary>
	public static class Play
	{
		public static string NewSave()
		{
			string dir = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Runs Run.dll from dir (default: beside the tests) and returns its exit code and output.</summary>
		public static (int exit, string output) Run(string save, string input, string options = "", string dir = null)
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
			using Process p = Process.Start(psi);
			p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return (p.ExitCode, output);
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
