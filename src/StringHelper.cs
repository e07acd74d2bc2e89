namespace Obsalin
{
	public static class StringHelper
	{
		public static string Left(string s, int n)
		{
			return n >= s.Length ? s : s.Substring(0, n);
		}

		public static string Right(string s, int n)
		{
			return n >= s.Length ? s : s.Substring(s.Length - n);
		}

		/// <summary>
		/// The text after the first start up to the next end; "" when either is missing.
		/// </summary>
		public static string GetBetween(string s, string start, string end)
		{
			int from = s.IndexOf(start);
			if (from < 0) return "";
			from += start.Length;
			int to = s.IndexOf(end, from);
			return to < 0 ? "" : s.Substring(from, to - from);
		}
	}
}
