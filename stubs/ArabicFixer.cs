// Stand-in for the ArabicSupport plug-in: ArabicFixer.Fix gives each Arabic letter its contextual
// presentation form (isolated, final, initial or medial) and reverses the string, because a
// left-to-right UI Text neither joins nor orders Arabic letters itself. Written from that
// description alone: no ligatures and no separate handling of left-to-right runs.
namespace ArabicSupport
{
	public static class ArabicFixer
	{
		/// <summary>
		/// The number of presentation forms of each letter from U+0621 to U+064A, in the order of
		/// Presentation Forms-B, which starts at U+FE80: 1 joins to neither side, 2 only to the
		/// letter before it, 4 to both sides; 0 is not a letter with forms.
		/// </summary>
		const string FormCounts = "122224242444442222444444440000004444444224";

		public static string Fix (string text)
		{
			char[] shaped = new char [text.Length];
			for (int i = 0; i < text.Length; i++) {
				char c = text [i];
				int forms = FormCount (c);
				if (forms > 0) {
					bool joinsBefore = forms > 1 && i > 0 && FormCount (text [i - 1]) == 4;
					bool joinsAfter = forms == 4 && i + 1 < text.Length && FormCount (text [i + 1]) > 1;
					c = (char)(IsolatedForm (c) + (joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0)));
				}
				shaped [text.Length - 1 - i] = c;
			}
			return new string (shaped);
		}

		static int FormCount (char c)
		{
			return c >= '\u0621' && c <= '\u064A' ? FormCounts [c - '\u0621'] - '0' : 0;
		}

		static int IsolatedForm (char letter)
		{
			int code = 0xFE80;
			for (char c = '\u0621'; c < letter; c++)
				code += FormCount (c);
			return code;
		}
	}
}
