/*
 * A WebView2 control that awaits its core before navigating, and that can register address
 * patterns whose requests the Block handler then answers itself.
 */
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin.Core
{
	public class Browser : WebView2
	{
		public async Task InitDriver(string url)
		{
			await EnsureCoreWebView2Async();
			if (!string.IsNullOrEmpty(url)) CoreWebView2.Navigate(url);
		}

		/// <summary>
		/// Answers every request to one of the urls with 403.
		/// </summary>
		public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
		{
			foreach (string url in urls) CoreWebView2.AddWebResourceRequestedFilter(url, context);
			// Unhooking first keeps a second call from attaching Block twice. Each call still adds
			// its patterns to those already registered.
			CoreWebView2.WebResourceRequested -= Block;
			CoreWebView2.WebResourceRequested += Block;
		}

		private void Block(object sender, CoreWebView2WebResourceRequestedEventArgs e)
		{
			e.Response = CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
		}
	}
}
