using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace RennoNo.UI.Module.Form.Settings
{
	/// <inheritdoc />
	/// <summary>
	///     A group of additional device loading settings.
	/// </summary>
	public class AdditionalLoadingDevSettingsForm : ModuleControl
	{
		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Bound to the binding source, so its checked state is read and written through the
		/// settings object rather than by handlers here.
		/// </summary>
		private CheckEdit onLegacyDevice;

		/// <summary>
		/// Bound the same way as the legacy-device option and laid out directly below it.
		/// </summary>
		private CheckEdit onPerformDIChecksOnNew;

		/// <inheritdoc />
		/// <summary>
		/// 	Simple constructor; <see cref="M:RennoNo.UI.Module.Form.Settings.AdditionalLoadingDevSettingsForm.InitializeComponent" />.
		/// </summary>
		public AdditionalLoadingDevSettingsForm() => this.InitializeComponent();

        /// <inheritdoc />
        /// <summary>
        /// 		Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// 	True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is released here; the check editors go with the control
			// collection in the base dispose.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// 		Required method for Designer support - do not modify
		/// 		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.onLegacyDevice = new CheckEdit();
			this.onPerformDIChecksOnNew = new CheckEdit();
			((ISupportInitialize)this.bindingSource).BeginInit();
			((ISupportInitialize)this.onLegacyDevice.Properties).BeginInit();
			((ISupportInitialize)this.onPerformDIChecksOnNew.Properties).BeginInit();
			this.SuspendLayout();
			this.onLegacyDevice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.onLegacyDevice.DataBindings.Add(new Binding(StringLookup.cud(12906), this.bindingSource, StringLookup.cud(12793), true));
			this.onLegacyDevice.Location = new Point(0, 0);
			this.onLegacyDevice.Name = StringLookup.cud(12721);
			this.onLegacyDevice.Properties.Caption = StringLookup.cud(12673);
			this.onLegacyDevice.Size = new Size(232, 19);
			this.onLegacyDevice.TabIndex = 0;
			this.onPerformDIChecksOnNew.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.onPerformDIChecksOnNew.DataBindings.Add(new Binding(StringLookup.cud(12906), this.bindingSource, StringLookup.cud(12912), true));
			this.onPerformDIChecksOnNew.Location = new Point(0, 25);
			this.onPerformDIChecksOnNew.Name = StringLookup.cud(12705);
			this.onPerformDIChecksOnNew.Properties.Caption = StringLookup.cud(12680);
			this.onPerformDIChecksOnNew.Size = new Size(232, 19);
			this.onPerformDIChecksOnNew.TabIndex = 1;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.onPerformDIChecksOnNew);
			this.Controls.Add(this.onLegacyDevice);
			this.Name = StringLookup.cud(12864);
			this.SettingsGroupIndex = 1;
			this.Size = new Size(232, 171);
			this.Text = StringLookup.cud(12769);
			((ISupportInitialize)this.bindingSource).EndInit();
			((ISupportInitialize)this.onLegacyDevice.Properties).EndInit();
			((ISupportInitialize)this.onPerformDIChecksOnNew.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
