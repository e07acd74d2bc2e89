/*
 * A form base whose warnings appear as modal message boxes titled with its text.
 */
using System.Windows.Forms;

namespace Obsalin
{
	public class FrmWithCallBack : Form
	{
		public void ShowWarningDialog(string message, bool showMask)
		{
			MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
