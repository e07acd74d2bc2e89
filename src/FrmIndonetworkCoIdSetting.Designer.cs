using System.Windows.Forms;
using Obsalin;
using Sunny.UI;

namespace Obsalin
{
	public partial class FrmIndonetworkCoIdSetting : UIEditForm
	{
		private void InitializeComponent()
		{
			T Add<T>(T control, Control parent, int x, int y, int width, int height, string text = "") where T : Control
			{
				control.SetBounds(x, y, width, height);
				control.Text = text;
				parent.Controls.Add(control);
				return control;
			}
			Tab1 = Add(new UITabControl(), this, 0, 0, 460, 390);
			TabOptions = Add(new TabPage(), Tab1, 0, 0, 0, 0);
			TabFilters = Add(new TabPage(), Tab1, 0, 0, 0, 0);
			LblLogin = Add(new UILabel(), TabOptions, 10, 10, 400, 20);
			LblUsername = Add(new UILabel(), TabOptions, 10, 35, 120, 20);
			Username = Add(new UITextBox(), TabOptions, 130, 33, 200, 23);
			LblPassword = Add(new UILabel(), TabOptions, 10, 63, 120, 20);
			Password = Add(new UITextBox { UseSystemPasswordChar = true }, TabOptions, 130, 61, 200, 23);
			LblOptions = Add(new UILabel(), TabOptions, 10, 95, 400, 20);
			IsSaveOnlyHasPhone = Add(new UICheckBox(), TabOptions, 10, 118, 400, 23);
			LblPhoneFormat = Add(new UILabel(), TabOptions, 10, 148, 120, 20, "Phone format");
			PhoneFormat = Add(new UIComboBox(), TabOptions, 130, 146, 200, 23);
			LblFilterPhoneInitial = Add(new UILabel(), TabOptions, 10, 176, 120, 20, "Phone initial");
			FilterPhoneInitial = Add(new UITextBox(), TabOptions, 130, 174, 200, 23);
			FilterPhoneInitialInfo = Add(new UILabel(), TabOptions, 130, 200, 310, 20);
			LblInterval = Add(new UILabel(), TabOptions, 10, 228, 400, 20);
			LblIntervalList = Add(new UILabel(), TabOptions, 10, 253, 120, 20);
			IntervalListMin = Add(new UITextBox(), TabOptions, 130, 251, 50, 23);
			LblIntervalListTo = Add(new UILabel(), TabOptions, 185, 253, 15, 20, "-");
			IntervalListMax = Add(new UITextBox(), TabOptions, 200, 251, 50, 23);
			LblSecond1 = Add(new UILabel(), TabOptions, 255, 253, 100, 20);
			LblIntervalNextPage = Add(new UILabel(), TabOptions, 10, 281, 120, 20);
			IntervalNextPageMin = Add(new UITextBox(), TabOptions, 130, 279, 50, 23);
			LblIntervalNextPageTo = Add(new UILabel(), TabOptions, 185, 281, 15, 20, "-");
			IntervalNextPageMax = Add(new UITextBox(), TabOptions, 200, 279, 50, 23);
			LblSecond2 = Add(new UILabel(), TabOptions, 255, 281, 100, 20);
			LblIntervalDetail = Add(new UILabel(), TabOptions, 10, 309, 120, 20);
			IntervalDetailMin = Add(new UITextBox(), TabOptions, 130, 307, 50, 23);
			LblIntervalDetailTo = Add(new UILabel(), TabOptions, 185, 309, 15, 20, "-");
			IntervalDetailMax = Add(new UITextBox(), TabOptions, 200, 307, 50, 23);
			LblSecond3 = Add(new UILabel(), TabOptions, 255, 309, 100, 20);
			BtnReset = Add(new UISymbolButton(), TabOptions, 10, 337, 150, 25);
			LblFilterUrls = Add(new UILabel(), TabFilters, 10, 10, 400, 20);
			FilterUrls = Add(new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, TabFilters, 10, 35, 430, 320);
			ClientSize = new System.Drawing.Size(460, 420);
			Load += FrmIndonetworkCoIdSetting_Load;
			BtnReset.Click += BtnReset_Click;
			IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
			PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
			FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
			btnOK.Click += btnOK_Click;
		}
	}
}
