// Stand-in for the SunnyUI control library, which NuGet does not serve: plain Windows Forms controls under its names.
namespace Sunny.UI
{
	public class UITextBox : System.Windows.Forms.TextBox { }

	public class UILabel : System.Windows.Forms.Label { }

	public class UICheckBox : System.Windows.Forms.CheckBox { }

	public class UIComboBox : System.Windows.Forms.ComboBox { }

	public class UISymbolButton : System.Windows.Forms.Button { }

	public class UITabControl : System.Windows.Forms.TabControl { }

	public class UIEditForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button btnOK;

		public UIEditForm()
		{
			btnOK = new System.Windows.Forms.Button { Text = "OK", DialogResult = System.Windows.Forms.DialogResult.OK, Dock = System.Windows.Forms.DockStyle.Bottom };
			Controls.Add(btnOK);
			AcceptButton = btnOK;
		}
	}

	public class BaseConfig<T> where T : new()
	{
		public static T Current { get; } = new T();
	}
}
