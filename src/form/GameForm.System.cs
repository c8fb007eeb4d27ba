using System.Collections.Generic;
using kairo.unity.ui;

namespace form
{
	// システム: music, number display, and the talk window and event picture that the system menu's
	// ﾊｲｽｺｱ message and 遊び方 open.
	public partial class GameForm
	{
		// 会話の1行の幅 (the talk window's text column)
		private const int KaiwaWidth = 132;

		/// <summary>The school's music (sound 0, as NewGamePara starts it).</summary>
		public static int SoundMainBGM()
		{
			return 0;
		}

		/// <summary>A number with thousands commas.</summary>
		public static string JG(long value)
		{
			return Comma(value);
		}

		/// <summary>Opens the talk window (ModeForm 14) with no speaker; it returns to backForm.</summary>
		public static void AddKaiwa(string text, int backForm)
		{
			AddKaiwa(text, backForm, 1, 14, 4, string.Empty, -1, -1);
		}

		/// <summary>
		/// Lays text out in KaiwaLine, pageLines a page: '/' starts a page, '|' a line, and a line
		/// wider than the window wraps. With open 1 the talk goes to screen form and returns to backForm.
		/// </summary>
		public static void AddKaiwa(string text, int backForm, int open, int form, int pageLines)
		{
			Font font = new Font();
			List<string> lines = new List<string>();
			foreach (string page in text.Split('/'))
			{
				foreach (string line in page.Split('|'))
				{
					int start = 0;
					for (int i = 1; i <= line.Length; i++)
					{
						if (i == line.Length || font.StringWidth(line.Substring(start, i + 1 - start)) > KaiwaWidth)
						{
							lines.Add(line.Substring(start, i - start));
							start = i;
						}
					}
					if (line.Length == 0)
					{
						lines.Add(string.Empty);
					}
				}
				while (lines.Count % pageLines != 0)
				{
					lines.Add(string.Empty);
				}
			}
			KaiwaMax = lines.Count;
			for (int i = 0; i < KaiwaLine.Length; i++)
			{
				KaiwaLine[i] = i < KaiwaMax ? lines[i] : string.Empty;
			}
			KaiwaPage = 0;
			KaiwaTime = 0;
			if (open == 1)
			{
				KaiwaMoforiForm = backForm;
				ModeForm = form;
			}
		}

		/// <summary>As above, spoken by name with the face and body sprites (-1: no figure).</summary>
		public static void AddKaiwa(string text, int backForm, int open, int form, int pageLines, string name, int face, int body)
		{
			KaiwaName = name;
			KaiwaFaceG = face;
			KaiwaBodyG = body;
			AddKaiwa(text, backForm, open, form, pageLines);
		}

		/// <summary>A new event picture: the screen draws picture image and reveals its text anew.</summary>
		public static void Event_init(int image)
		{
			EventGraphic = image;
			EventTextTime = 0;
		}
	}
}
