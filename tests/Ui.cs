using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	static class Ui
	{
		public static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Runs the message loop until done, for 20 seconds at most.
		/// </summary>
		public static void Until(Func<bool> done)
		{
			for (DateTime end = DateTime.Now.AddSeconds(20); !done(); Thread.Sleep(10))
			{
				Assert.True(DateTime.Now < end, "timed out");
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// A session of category agent with the list Leads checked and no waits but detail seconds between details.
		/// </summary>
		public static AppSession Session(int detail)
		{
			AppSession session = new AppSession("MidlandComHk", "midland.com.hk", new AppSettings { IntervalListMin = 0, IntervalListMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = detail, IntervalDetailMax = detail });
			session.Category = "agent";
			session.ListIds.Add("1");
			return session;
		}

		/// <summary>
		/// Saves the session, then opens the main window as Program.Main does.
		/// </summary>
		public static FrmMidlandComHk Open(AppSession session)
		{
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MidlandComHk.json"), JsonConvert.SerializeObject(session));
			FrmMidlandComHk form = new FrmMidlandComHk(Environment.UserName);
			form.Show();
			return form;
		}
	}

	/// <summary>
	/// Serves stubs/midland on 127.0.0.1, as python3 -m http.server does, and points App.SiteUrl at it.
	/// </summary>
	class Site : IDisposable
	{
		private HttpListener Listener = new HttpListener();

		public Site()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			App.SiteUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			Listener.Prefixes.Add(App.SiteUrl);
			Listener.Start();
			Task.Run(Serve);
		}

		private async Task Serve()
		{
			while (Listener.IsListening)
			{
				HttpListenerContext context = await Listener.GetContextAsync();
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "midland", context.Request.Url.AbsolutePath.Trim('/'));
				if (Directory.Exists(path)) path = Path.Combine(path, "index.html");
				if (File.Exists(path))
				{
					byte[] page = File.ReadAllBytes(path);
					context.Response.OutputStream.Write(page, 0, page.Length);
				}
				else context.Response.StatusCode = 404;
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			Listener.Close();
		}
	}
}
