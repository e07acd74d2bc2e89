using System.Windows.Forms;
using Obsalin;
using Sunny.UI;

namespace Obsalin
{
	public partial class FrmIndonetworkCoIdSetting : UIEditForm
	{
	}
}
