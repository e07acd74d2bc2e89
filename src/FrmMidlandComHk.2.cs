using AngleSharp;
using AngleSharp.Dom;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin.Application;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Timers;
using System.Windows.Forms;
using Obsalin.Core;

namespace  Obsalin
{
	public partial class FrmMidlandComHk : FrmWithCallBack
	{
		private async void BtnProses_Click(object sender, EventArgs e)
		{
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
				Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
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
				Session.LastUpdate = DateTime.Now;
				SaveSession(false);
				line = 6;
				await Browser.InitDriver("");
			}
			catch (Exception ex)
			{
				AddLog(string.Format("Terjadi kesalahan:{0}\nException:{1}", line, ex.Message), "፠ፗፗፊፗ", true);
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
	public class DataList
	{
        public string Name { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }
}
