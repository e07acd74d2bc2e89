namespace Obsalin
{
	partial class FrmMidlandComHk
	{
		private System.ComponentModel.IContainer components = null;
		private Sunny.UI.UILabel LblCategory;
		private Sunny.UI.UITextBox Category;
		private Sunny.UI.UILabel LblLimitResults;
		private Sunny.UI.UITextBox LimitResults;
		private Sunny.UI.UICheckBox IsDebug;
		private Sunny.UI.UICheckBox IsLoadImages;
		private System.Windows.Forms.TreeView SaveToList;
		private Sunny.UI.UISymbolButton BtnProses;
		private Sunny.UI.UISymbolButton BtnAddList;
		private Sunny.UI.UISymbolButton BtnRefreshList;
		private Sunny.UI.UISymbolButton BtnOtherOptions;
		private Sunny.UI.UISymbolButton BtnActions;
		private Sunny.UI.UISymbolButton BtnContinue;
		private Sunny.UI.UISymbolButton BtnExportToExcel;
		private System.Windows.Forms.ProgressBar Progres;
		private Sunny.UI.UILabel Waiting;
		private System.Windows.Forms.Timer TimerWaiting;
		private System.Windows.Forms.Timer timerSaveSetting;
		private System.Windows.Forms.Timer timerSaveToDb;
		private Obsalin.Shared.UcDataGrid<Obsalin.Log> Log;
		private Obsalin.Shared.UcDataGrid<Obsalin.Lead> Result;
		private Obsalin.Core.Browser Browser;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			T Add<T>(T control, int x, int y, int width, int height, string text = "") where T : System.Windows.Forms.Control
			{
				control.SetBounds(x, y, width, height);
				control.Text = text;
				Controls.Add(control);
				return control;
			}
			components = new System.ComponentModel.Container();
			LblCategory = Add(new Sunny.UI.UILabel(), 10, 12, 100, 23, "Category");
			Category = Add(new Sunny.UI.UITextBox(), 110, 10, 200, 23);
			LblLimitResults = Add(new Sunny.UI.UILabel(), 10, 42, 100, 23, "Limit");
			LimitResults = Add(new Sunny.UI.UITextBox(), 110, 40, 200, 23);
			IsDebug = Add(new Sunny.UI.UICheckBox(), 10, 70, 150, 23, "Debug");
			IsLoadImages = Add(new Sunny.UI.UICheckBox(), 160, 70, 150, 23, "Load images");
			SaveToList = Add(new System.Windows.Forms.TreeView { CheckBoxes = true }, 10, 100, 300, 120);
			BtnAddList = Add(new Sunny.UI.UISymbolButton(), 10, 225, 145, 28, "Add list");
			BtnRefreshList = Add(new Sunny.UI.UISymbolButton(), 165, 225, 145, 28, "Refresh lists");
			BtnProses = Add(new Sunny.UI.UISymbolButton(), 10, 260, 145, 28);
			BtnContinue = Add(new Sunny.UI.UISymbolButton(), 165, 260, 145, 28, "Continue");
			BtnOtherOptions = Add(new Sunny.UI.UISymbolButton(), 10, 295, 145, 28, "Options");
			BtnActions = Add(new Sunny.UI.UISymbolButton(), 165, 295, 145, 28, "Actions");
			BtnExportToExcel = Add(new Sunny.UI.UISymbolButton(), 10, 330, 300, 28, "Export to Excel");
			Progres = Add(new System.Windows.Forms.ProgressBar(), 10, 365, 300, 20);
			Waiting = Add(new Sunny.UI.UILabel(), 10, 390, 300, 23);
			Result = Add(new Obsalin.Shared.UcDataGrid<Obsalin.Lead>(), 320, 10, 560, 300);
			Log = Add(new Obsalin.Shared.UcDataGrid<Obsalin.Log>(), 320, 320, 560, 170);
			Browser = Add(new Obsalin.Core.Browser(), 10, 420, 300, 70);
			TimerWaiting = new System.Windows.Forms.Timer(components) { Interval = 1000 };
			timerSaveSetting = new System.Windows.Forms.Timer(components) { Interval = 5000 };
			timerSaveToDb = new System.Windows.Forms.Timer(components) { Interval = 5000 };
			ClientSize = new System.Drawing.Size(890, 500);
			Text = "midland.com.hk";
			Load += FrmMidlandComHk_Load;
			SaveToList.AfterCheck += SaveToList_AfterCheck;
			BtnProses.Click += BtnProses_Click;
			BtnContinue.Click += BtnContinue_Click;
			BtnOtherOptions.Click += BtnOtherOptions_Click;
			BtnRefreshList.Click += BtnRefreshList_Click;
			TimerWaiting.Tick += TimerWaiting_Tick;
			timerSaveSetting.Tick += timerSaveSetting_Tick;
		}
	}
}
