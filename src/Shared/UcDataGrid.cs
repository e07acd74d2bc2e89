/*
 * A read-only grid that shows a list of T through one BindingSource. Adding or clearing through
 * that source changes Datas and the grid together.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin.Shared
{
	public class UcDataGrid<T> : DataGridView
	{
		private System.Windows.Forms.BindingSource Source = new BindingSource();

		public System.Collections.Generic.List<T> Datas { get; private set; }

		public UcDataGrid()
		{
			ReadOnly = true;
			AllowUserToAddRows = false;
			// Starting with an empty list keeps Datas non-null before any SetData call.
			SetData(new List<T>());
		}

		/// <summary>
		/// Shows the caller's own list instance, so Datas is that list.
		/// </summary>
		public void SetData(List<T> datas)
		{
			Datas = datas;
			Source.DataSource = Datas;
			DataSource = Source;
		}

		public void AddData(T data)
		{
			Source.Add(data);
		}

		public void ClearData()
		{
			Source.Clear();
		}
	}
}
