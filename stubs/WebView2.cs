// Stand-in for the WebView2 control: its Edge runtime does not run here, so this renders nothing and
// has only the members that Browser calls.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
	public enum CoreWebView2WebResourceContext { All }

	public class CoreWebView2WebResourceResponse { }

	public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
	{
		public CoreWebView2WebResourceResponse Response { get; set; }
	}

	public class CoreWebView2Environment
	{
		public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
		{
			return new CoreWebView2WebResourceResponse();
		}
	}

	public class CoreWebView2
	{
		public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();

		public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

		public void Navigate(string uri) { }

		/// <summary>
		/// This stub registers nothing, so Block never runs. Real WebView2 raises
		/// WebResourceRequested for requests that match an added filter.
		/// </summary>
		public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext) { }
	}
}

namespace Microsoft.Web.WebView2.WinForms
{
	public class WebView2 : System.Windows.Forms.Control
	{
		public Microsoft.Web.WebView2.Core.CoreWebView2 CoreWebView2 { get; private set; }

		public Task EnsureCoreWebView2Async(Microsoft.Web.WebView2.Core.CoreWebView2Environment environment = null)
		{
			CoreWebView2 = CoreWebView2 ?? new Microsoft.Web.WebView2.Core.CoreWebView2();
			return Task.CompletedTask;
		}
	}
}
