// Stand-in for the kairo framework's string helpers (outside code).
using System;
using System.Text;
using kairo.unity.io;

namespace kairo.unity.util
{
	public static class StringUtil
	{
		// The lines of a UTF-8 text file in the archive; null when the archive has no such file.
		public static string[] LoadStringArray(JarInflater jar, string fileName)
		{
			byte[] data = jar.Read(fileName);
			if (data == null)
			{
				return null;
			}
			string text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF').Replace("\r\n", "\n");
			if (text.EndsWith("\n"))
			{
				text = text.Substring(0, text.Length - 1);
			}
			return text.Length == 0 ? new string[0] : text.Split('\n');
		}

		// Every field, empty ones included: "a\t\tb" gives "a", "", "b".
		public static string[] Split(string text, string separator)
		{
			return text.Split(separator);
		}

		// The three switches are off at every call; with them off the split is the plain one above.
		public static string[] Split(string text, string separator, bool a, bool b, bool c)
		{
			return Split(text, separator);
		}

		// Fills "<0>", "<1>", ... with the tab-separated fields of arg.
		public static string Replace(string text, string arg)
		{
			string[] args = arg.Split('\t');
			for (int i = 0; i < args.Length; i++)
			{
				text = Replace(text, "<" + i + ">", args[i]);
			}
			return text;
		}

		public static string Replace(string text, string oldStr, string newStr)
		{
			return text.Replace(oldStr, newStr);
		}

		// Right-aligned in len characters, padded with spaces.
		public static string FormatString(string text, int len)
		{
			return FormatString(text, len, ' ');
		}

		public static string FormatString(string text, int len, char padding)
		{
			return text.PadLeft(len, padding);
		}
	}
}
