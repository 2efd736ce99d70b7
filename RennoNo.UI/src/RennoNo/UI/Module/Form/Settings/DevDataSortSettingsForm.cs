using System.Drawing;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module.Form.Settings
{
	/// <summary>
	///     A device class's settings: whether the loaded data files are sorted.
	/// </summary>
	public class DevDataSortSettingsForm : ModuleControl
	{
		private readonly CheckEdit onSortData = new CheckEdit { Name = "onSortData", Location = new Point(0, 0), Size = new Size(476, 20) };

		public DevDataSortSettingsForm()
		{
			this.Name = "DevDataSortSettingsForm";
			this.Text = "DevDataSortSettingsForm";
			this.Size = new Size(476, 24);
			this.Controls.Add(this.onSortData);
			this.GetControlSettings += (sender, e) =>
			{
				if (e.SettingsObject is DataSortSettings settings)
					this.onSortData.Checked = settings.SortData;
			};
			this.SetControlSettings += (sender, e) =>
			{
				if (e.SettingsObject is DataSortSettings settings)
					settings.SortData = this.onSortData.Checked;
			};
		}
	}
}
