using System;

namespace Obsalin
{
	static class Program
	{
		/// <summary>
		/// The first argument, when given, is the address of the site.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0) App.SiteUrl = args[0];
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.Run(new FrmMidlandComHk(Environment.UserName));
		}
	}
}
