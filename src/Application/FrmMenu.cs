namespace Obsalin.Application
{
	public static class FrmMenu
	{
		/// <summary>
		/// Drops the forms that have been closed and disposed from App.TranslateForms.
		/// </summary>
		public static void On_FormClose(string account, string code)
		{
			App.TranslateForms.RemoveAll(form => form.IsDisposed);
		}
	}
}
