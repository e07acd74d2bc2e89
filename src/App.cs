/*
 * Holds shared static state: the form list that FrmMenu prunes of disposed forms, the site address
 * that Program.Main or tests replace, and a timestamped console log.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
	public static class App
	{
		public static System.Collections.Generic.List<System.Windows.Forms.Form> TranslateForms = new List<System.Windows.Forms.Form>();

		public static string SiteUrl = "https://www.midland.com.hk/";

		public static void Debug(string message, string type)
		{
			Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, type, message);
		}
	}
}
