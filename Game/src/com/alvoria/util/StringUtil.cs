using System.Text;

namespace com.alvoria.util
{
	/// <summary>
	/// Text helpers for turning game names into asset names and level names into numbers.
	/// </summary>
	public static class StringUtil
	{
		/// <summary>
		/// "FishermansHut" and "fishermansHut" both give "fishermans_hut": an underscore goes
		/// before each capital that follows a lower-case letter or a digit, then all is lower case.
		/// Null gives null.
		/// </summary>
		public static string camelCaseToLowerCase(this string text)
		{
			if (text == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(text.Length + 4);
			for (int i = 0; i < text.Length; ++i)
			{
				char c = text[i];
				if (char.IsUpper(c) && i > 0 && (char.IsLower(text[i - 1]) || char.IsDigit(text[i - 1])))
				{
					sb.Append('_');
				}
				sb.Append(char.ToLowerInvariant(c));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Keeps only the digits, so "Level12" gives "12".
		/// </summary>
		public static string stripLetters(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				if (char.IsDigit(c))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Drops the digits, so "Citizens3" gives "Citizens".
		/// </summary>
		public static string stripNumbers(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				if (!char.IsDigit(c))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
