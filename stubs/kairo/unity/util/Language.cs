// Stand-in for the kairo framework's language support (outside code): the device language code and the
// translation tables read from the language pack.
using System;

namespace kairo.unity.util
{
	public static class Language
	{
		// The device's language code; run/ --lang sets it.
		public static string Code = "ja-JP";

		// Text table columns: 0 is the Japanese source text, then one column per language.
		private static readonly string[] COLUMNS = { "ja", "en", "zh" };

		private static string[][] softLabels_;
		private static string[][] texts_;

		public static string Get()
		{
			return Code;
		}

		public static string GetLanguageCode()
		{
			return Code;
		}

		public static bool Japanese()
		{
			return Prefix() == "ja";
		}

		public static bool English()
		{
			return Prefix() == "en";
		}

		public static void SetSoftLabelTable(string[][] table)
		{
			softLabels_ = table;
		}

		public static void SetTextTable(string[][] table)
		{
			texts_ = table;
		}

		public static string LT(string text)
		{
			return TranslateText(text, true);
		}

		// The text in the device language; a text with no translation comes back as is (or null when
		// keepSource is false).
		public static string TranslateText(string text, bool keepSource)
		{
			if (Japanese())
			{
				return text;
			}
			int col = Math.Max(1, Array.IndexOf(COLUMNS, Prefix()));
			if (texts_ != null)
			{
				foreach (string[] row in texts_)
				{
					if (row.Length > col && row[col].Length > 0 && row[0] == text)
					{
						return row[col];
					}
				}
			}
			return keepSource ? text : null;
		}

		// "ja" of "ja-JP"; a leading "*" is skipped.
		private static string Prefix()
		{
			string code = Code.TrimStart('*');
			int i = code.IndexOf('-');
			return i < 0 ? code : code.Substring(0, i);
		}
	}
}
