using System.Text;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Кириллица → латиница: names and codes for machines and files that take only Latin
	/// characters.
	/// </summary>
	public static class Coriavitsa
	{
		private const string Cyrillic = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя";

		private static readonly string[] Latin =
		{
			"a", "b", "v", "g", "d", "e", "e", "zh", "z", "i", "y", "k", "l", "m", "n", "o", "p", "r", "s", "t",
			"u", "f", "kh", "ts", "ch", "sh", "shch", "", "y", "", "e", "yu", "ya"
		};



		/// <summary>
		/// Replaces Cyrillic letters by Latin ones, keeping the case of the first letter; other
		/// characters stay as they are.
		/// </summary>
		public static string TransLiterate(string text)
		{
			if (string.IsNullOrEmpty(text))
			    return text;

			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				int i = Cyrillic.IndexOf(char.ToLowerInvariant(c));
				if (i < 0)
				    sb.Append(c);
				else if (char.IsUpper(c) && Latin[i].Length > 0)
				    sb.Append(char.ToUpperInvariant(Latin[i][0])).Append(Latin[i], 1, Latin[i].Length - 1);
				else
				    sb.Append(Latin[i]);
			}
			return sb.ToString();
		}



		/// <summary>
		/// True when the text holds a character outside printable ASCII, which a machine may not
		/// accept.
		/// </summary>
		public static bool Unacceptable(string text)
		{
			if (string.IsNullOrEmpty(text))
			    return false;

			foreach (char c in text)
			{
				if (c < ' ' || c > '~')
				    return true;
			}
			return false;
		}
	}
}
