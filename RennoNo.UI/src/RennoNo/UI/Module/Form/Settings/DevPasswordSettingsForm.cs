using System.Drawing;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module.Form.Settings
{
	/// <summary>
	///     A device's own settings: the password its data files are opened with.
	/// </summary>
	public class DevPasswordSettingsForm : ModuleControl
	{
		private readonly TextEdit password = new TextEdit { Name = "password", Location = new Point(0, 0), Size = new Size(476, 20) };

		public DevPasswordSettingsForm()
		{
			this.Name = "DevPasswordSettingsForm";
			this.Text = "DevPasswordSettingsForm";
			this.Size = new Size(476, 24);
			this.password.Properties.UseSystemPasswordChar = true;
			this.Controls.Add(this.password);
			this.GetControlSettings += (sender, e) =>
			{
				if (e.SettingsObject is DevIndSettings settings)
					this.password.Text = settings.Password ?? string.Empty;
			};
			this.SetControlSettings += (sender, e) =>
			{
				if (e.SettingsObject is DevIndSettings settings)
					settings.Password = this.password.Text;
			};
		}
	}
}
