/*
 * Translates interface text. LT first asks the language service, returns Japanese text unchanged,
 * and otherwise looks the text up in a static table whose first column is the source and second
 * the translation. Newlines in the table are normalized to <br> once, lazily, and the same is done
 * to the input before comparing. The overloads translate first, then substitute the argument into
 * the result.
 */
using kairo.unity.util;

namespace system {

public class KairoText
{
	static bool convertTranslateTable_;
	public KairoText ()
	{
	}
	
	/// <summary>
	/// Empty here, so the table lookup always falls through to returning the original text.
	/// </summary>
	static readonly string[][] TRANSLATE_TABLE = {
};

	public static string LT(string text)
	{
		string translatedText = Language.TranslateText(text, true);
			
		if (translatedText != text) {
			return translatedText;
		}
		if (Language.Japanese()) {
			return text;
		}
		
		if (!convertTranslateTable_) {
			for (int i = 0; i < TRANSLATE_TABLE.Length; i ++)
			{
				for (int j = 0; j < TRANSLATE_TABLE[i].Length; j ++)
				{
					TRANSLATE_TABLE[i][j] = kairo.unity.util.StringUtil.Replace(TRANSLATE_TABLE[i][j], "\n", "<br>");
				}
			}
			
			convertTranslateTable_ = true;
		}

		string convertText = kairo.unity.util.StringUtil.Replace(text, "\n", "<br>");
		
		int langOffs = 1;
		for (int i = 0; i < TRANSLATE_TABLE.Length; i ++)
		{
			// A row matches only if it has at least two columns; when no row matches, the original
			// text is returned with its newlines intact.
			if (langOffs < TRANSLATE_TABLE[i].Length && TRANSLATE_TABLE[i][0].Equals(convertText)) {
				return TRANSLATE_TABLE[i][langOffs];
			}
		}
		return text;
	}

	public static string LT(string text, string arg)
	{
		return kairo.unity.util.StringUtil.Replace(LT(text), arg);
	}

	public static string LT(string text, int arg)
	{
		return kairo.unity.util.StringUtil.Replace(LT(text), java.lang.JString.ValueOf(arg));
	}
}

}
