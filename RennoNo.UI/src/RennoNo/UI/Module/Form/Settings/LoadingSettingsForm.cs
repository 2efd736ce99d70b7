using System.Drawing;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module.Form.Settings
{
	/// <summary>
	///     The module's loading settings: whether data older than a number of months is not downloaded, and that age.
	///     The explorer reads the values shown here once the sheet holds the settings.
	/// </summary>
	public class LoadingSettingsForm : ModuleControl
	{
		private readonly CheckEdit onDisallowOldData = new CheckEdit { Name = "onDisallowOldData", Location = new Point(0, 0), Size = new Size(476, 20) };
		private readonly SpinEdit ageOfOldData = new SpinEdit { Name = "ageOfOldData", Location = new Point(0, 24), Size = new Size(100, 20) };

		public LoadingSettingsForm()
		{
			this.Name = "LoadingSettingsForm";
			this.Text = "LoadingSettingsForm";
			this.Size = new Size(476, 48);
			this.Controls.Add(this.onDisallowOldData);
			this.Controls.Add(this.ageOfOldData);
			this.GetControlSettings += this.GetSettingsFromUI;
			this.SetControlSettings += this.SetSettingsInUI;
		}

		/// <summary>Whether the sheet holds the module's settings yet.</summary>
		public bool Initialized { get; private set; }

		public bool DisallowDownloadOldData => this.onDisallowOldData.Checked;

		public int AgeOfOldData => (int)this.ageOfOldData.Value;

		private void GetSettingsFromUI(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is ModIndSettings settings))
				return;
			this.onDisallowOldData.Checked = settings.DisallowDownloadOldData;
			this.ageOfOldData.Value = settings.AgeOfOldData;
			this.Initialized = true;
		}

		private void SetSettingsInUI(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is ModIndSettings settings))
				return;
			settings.DisallowDownloadOldData = this.DisallowDownloadOldData;
			settings.AgeOfOldData = this.AgeOfOldData;
		}
	}
}
