/*
 * Collects listing entries from a website into a saved session and turns each one into a lead with
 * a phone number. The session is read from a JSON file next to the executable when the form is
 * built, shown on load, and written back by a timer and when a run starts. The start button checks
 * that a list is selected and copies the form inputs into the session. It then clears old results,
 * logs and targets, and GetList fills Session.Targets page by page. GetDetail takes targets from
 * the front of that queue. A random wait, counted down by TimerWaiting, comes before the first
 * list page, between list pages and after each detail request.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin.Application;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Obsalin.Core;

namespace  Obsalin
{
	public partial class FrmMidlandComHk : FrmWithCallBack
	{
		/// <summary>
		/// Holds the inputs, the target queue, the results and the logs of a run; it is serialized
		/// whole to SessionFile.
		/// </summary>
		private AppSession Session;
		private string Account;
		private int WaitSeconds;
		/// <summary>
		/// The path is fixed next to the executable, so every instance of this form reads and
		/// writes the same file.
		/// </summary>
		private string SessionFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MidlandComHk.json");

		public FrmMidlandComHk(string account)
		{
			InitializeComponent();
			Account = account;
			// A saved session is restored if the file exists; otherwise a new one is created.
			Session = System.IO.File.Exists(SessionFile)
				? JsonConvert.DeserializeObject<AppSession>(System.IO.File.ReadAllText(SessionFile))
				: new AppSession("MidlandComHk", "midland.com.hk", new AppSettings());
		}

		private void FrmMidlandComHk_Load(object sender, EventArgs e)
		{
			Category.Text = Session.Category;
			LimitResults.Text = Session.TargetLimit.ToString();
			IsDebug.Checked = Session.IsDebug;
			IsLoadImages.Checked = Session.IsLoadImage;
			Result.SetData(Session.Results);
			Log.SetData(Session.Logs);
			LoadLists();
			Resetter();
			// Continue is offered only when targets from an earlier run are still queued.
			BtnContinue.Visible = Session.Targets.Count > 0;
		}

		/// <summary>
		/// Shows the lists of Lists.json in SaveToList, checking those of the session.
		/// </summary>
		private void LoadLists()
		{
			SaveToList.Nodes.Clear();
			string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lists.json");
			// Lists.json maps a list id (node Name) to its display text; ids already in
			// Session.ListIds are checked again. A missing file throws here.
			foreach (var list in JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(System.IO.File.ReadAllText(file)))
			{
				SaveToList.Nodes.Add(list.Key, list.Value).Checked = Session.ListIds.Contains(list.Key);
			}
			// Refreshes the summary text, which BtnProses_Click requires to be non-empty before a
			// run can start.
			SaveToList_AfterCheck(SaveToList, null);
		}

		private void SaveToList_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Joins the texts of all checked nodes; with none checked the text is empty and
			// starting is refused.
			SaveToList.Text = string.Join(", ", TreeviewHelper.Descendants(SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Text));
		}

		private void BtnRefreshList_Click(object sender, EventArgs e)
		{
			LoadLists();
		}

		private void BtnContinue_Click(object sender, EventArgs e)
		{
			ContinueProcess();
		}

		private void BtnOtherOptions_Click(object sender, EventArgs e)
		{
			using (FrmIndonetworkCoIdSetting frm = new FrmIndonetworkCoIdSetting(Session))
			{
				frm.ShowDialog(this);
			}
		}

		private void timerSaveSetting_Tick(object sender, EventArgs e)
		{
			SaveSession(false);
		}

		private void AddLog(string message, string type, bool isDebug)
		{
			Log.AddData(new Obsalin.Log { Time = DateTime.Now, Type = type, Message = message });
			if (isDebug) App.Debug(message, type);
		}

		private void SaveSession(bool isDebug)
		{
			// Copies the grid data into the session first, so the file matches what the grids
			// show.
			Session.SetData(Result.Datas, Log.Datas);
			System.IO.File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session));
			if (isDebug) App.Debug(SessionFile, "Save");
		}

		private async Task<IDocument> GetDocument(string url)
		{
			using (HttpClient client = new HttpClient())
			{
				string html = await client.GetStringAsync(url);
				// The address is set so that anchor Href values resolve to absolute URLs against
				// the page URL.
				return await BrowsingContext.New(Configuration.Default).OpenAsync(req => req.Content(html).Address(url));
			}
		}

		/// <summary>
		/// Waits a random number of seconds from min to max, counted down in Waiting by TimerWaiting.
		/// </summary>
		private async Task Wait(int min, int max)
		{
			// The upper bound of Random.Next is exclusive, so max + 1 makes max reachable; min 3,
			// max 5 gives 3, 4 or 5.
			WaitSeconds = new Random().Next(min, max + 1);
			Waiting.Text = WaitSeconds + " " + Sunny.UI.BaseConfig<CT>.Current.Seconds;
			Waiting.Visible = true;
			TimerWaiting.Start();
			while (WaitSeconds > 0) await Task.Delay(100);
			StopAction();
		}

		private void TimerWaiting_Tick(object sender, EventArgs e)
		{
			WaitSeconds--;
			Waiting.Text = WaitSeconds + " " + Sunny.UI.BaseConfig<CT>.Current.Seconds;
			if (WaitSeconds <= 0) StopAction();
		}

		/// <summary>
		/// Adds the items of the list pages to Session.Targets, following the next page, up to Session.TargetLimit.
		/// </summary>
		private async Task GetList()
		{
			// The category text is appended to App.SiteUrl to form the first list page URL.
			string url = App.SiteUrl + Session.Category;
			await Wait(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
			while (true)
			{
				try
				{
					IDocument document = await GetDocument(url);
					// Take limits matches to the free slots; with a limit of 50 and 45 targets
					// queued, at most 5 anchors are added.
					foreach (IHtmlAnchorElement item in document.QuerySelectorAll("a.item").Take(Session.TargetLimit - Session.Targets.Count))
					{
						DataList data = new DataList { Name = item.QuerySelector(".name")?.TextContent, Url = item.Href, Location = item.QuerySelector(".location")?.TextContent };
						Session.Targets.Add(data.Adapt<LeadTarget>());
					}
					// Becomes null when the page has no next link, which ends the loop below.
					url = (document.QuerySelector("a.next") as IHtmlAnchorElement)?.Href;
				}
				catch (Exception ex)
				{
					AddLog(string.Format("Page {0} {1}: {2}", Session.Page, url, ex.Message), "Error", true);
					// A failed page ends listing, but the targets gathered so far stay queued.
					return;
				}
				if (url == null || Session.Targets.Count >= Session.TargetLimit) return;
				// Page is used only in the error message above.
				Session.Page++;
				await Wait(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
			}
		}

		/// <summary>
		/// A lead for each target left in the session, until none is left or the run is stopped.
		/// </summary>
		private async void GetDetail()
		{
			Progres.Value = 0;
			// The bar's maximum is the queue length at start, so resumed runs count only the
			// remaining targets.
			Progres.Maximum = Session.Targets.Count;
			// The loop ends once IsProcessing is false or the queue is empty.
			while (Session.IsProcessing && Session.Targets.Count > 0)
			{
				// The head target is always removed after its attempt, whether it succeeded or
				// failed, so failures are not retried and the saved queue holds only untried
				// targets.
				LeadTarget target = Session.Targets[0];
				try
				{
					IDocument document = await GetDocument(target.Url);
					// Mapster copies the properties whose names match from the target to the lead.
					Lead lead = target.Adapt<Lead>();
					lead.Phone = document.QuerySelector(".phone")?.TextContent;
					Result.AddData(lead);
				}
				catch (Exception ex)
				{
					AddLog(string.Format("{0}: {1}", target.Url, ex.Message), "Error", true);
				}
				Session.Targets.Remove(target);
				PrintText();
				// The wait also runs after the last target, before Resetter.
				await Wait(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
			}
			Resetter();
		}

		private async void BtnProses_Click(object sender, EventArgs e)
		{
			// While a run is active, the same button acts as stop.
			if (Session.IsProcessing) { Resetter(); return; }
			// Records the step reached, so the error log shows where the failure happened.
			int line = 0;
			try
			{
				line = 1;
				if (string.IsNullOrEmpty(SaveToList.Text))
				{
					ShowWarningDialog(Sunny.UI.BaseConfig<CT>.Current.SelectListBeforeStart, false);
					return;
				}

				line = 2;
				BtnProses.Enabled = false;
				line = 3;
				Session.Category = Category.Text;
				// "∞" selects no limit.
				Session.TargetLimit = LimitResults.Text == "∞" ? int.MaxValue : Convert.ToInt32(LimitResults.Text);
				Session.IsDebug = IsDebug.Checked;
				Session.IsLoadImage = IsLoadImages.Checked;

				line = 4;
				Session.LastProcess = "proses";
				AddLog(Sunny.UI.BaseConfig<CT>.Current.Starting, "Óôüõ", true);
				FrmMenu.On_FormClose(Account, "MidlandComHk");

				Log.ClearData();
				Result.ClearData();
				Session.Targets.Clear();

				if (LimitResults.Text == "∞")
				{
					LimitResults.Text = "⊦⊧";
				}

				Session.SearchKeyword = "";
				Session.Category = Category.Text;
				Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
				// Node Name holds the list id from Lists.json, and node Text holds its display
				// name.
				Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes)
							.Where(n => n.Checked)
							.Select(n => n.Name)
							.ToList();
				Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes)
							.Where(n => n.Checked)
							.Select(n => n.Text)
							.ToList();
				Session.IsDebug = IsDebug.Checked;

				Category.Enabled = false;
				LimitResults.Enabled = false;
				SaveToList.Enabled = false;
				BtnAddList.Enabled = false;
				BtnRefreshList.Enabled = false;
				BtnOtherOptions.Enabled = false;
				BtnActions.Enabled = false;
				Progres.Visible = false;

				BtnExportToExcel.Visible = Result.Datas.Count > 0;

				Session.Page = 1;
				Session.ScrollKe = 1;
				Session.IsProcessing = true;
				Session.IsStopScroll = false;
				BtnProses.Text = Sunny.UI.BaseConfig<CT>.Current.Stop;
				Session.JmlInsert = 0;
				Session.JmlUpdate = 0;
				Session.JmlIgnored = 0;
				line = 5;
				timerSaveSetting.Enabled = true;
				timerSaveToDb.Enabled = true;
				Session.LastUpdate = DateTime.UtcNow;
				// Saved before the browser starts, so the new settings and the cleared queue are
				// on disk if a later step fails.
				SaveSession(false);
				line = 6;
				await Browser.InitDriver("");
				InitFilterUrls();
				// ContinueProcess runs only after listing has finished, successfully or not.
				await GetList();
				Session.LastProcess = Module1.SERT("", 2074827460);
				ContinueProcess();
			}
			catch (Exception ex)
			{
				AddLog(string.Format("Terjadi kesalahan:{0}\nException:{1}", line, ex.Message), "፠ፗፗፊፗ", true);
				Resetter();
			}

		}
	}

	public class RequestPost
	{
        public string url { get; set; }
        public string id { get; set; }
        public string text { get; set; }
        public string type { get; set; }
    }
	/// <summary>
	/// A record filled from one listing anchor and turned into a LeadTarget by Mapster through
	/// matching property names.
	/// </summary>
	public class DataList
	{
        public string Name { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }
}
