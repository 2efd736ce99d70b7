/*
 * A settings sheet where the user toggles three options and picks one of three deleting modes. The
 * three option check editors are data-bound through bs. The mode radios have no binding, so the
 * SetControlSettings and GetControlSettings handlers copy the mode between the radios and
 * ModIndSettings.deletingMode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
	public class OfflineDeviceProviderModIndOptSheet : ModuleControl
	{
		private IContainer components;
		private TableLayoutPanel layout;
		private CheckEdit chkOption_0;
		private CheckEdit chkOption_1;
		private CheckEdit chkOption_2;
		private LabelControl lab_DeletingNotes;
		private CheckEdit rdbMode_0;
		private CheckEdit rdbMode_1;
		private CheckEdit rdbMode_2;

		public OfflineDeviceProviderModIndOptSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Writes the mode of the first checked radio into the settings object. Anything that is
		/// not a ModIndSettings is ignored. If no radio is checked, deletingMode keeps its previous
		/// value.
		/// </summary>
		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			AutoGRAPHShell.Modules.OfflineDeviceProvider.ModIndSettings settingsObject = e.SettingsObject as AutoGRAPHShell.Modules.OfflineDeviceProvider.ModIndSettings;
			if (settingsObject == null)
			{
				return;
			}
			AutoGRAPHShell.Modules.OfflineDeviceProvider.ModIndSettings modIndSettings = settingsObject;
			if (rdbMode_0.Checked)
			{
				modIndSettings.deletingMode = AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.XMLRemove;
				return;
			}
			if (rdbMode_1.Checked)
			{
				modIndSettings.deletingMode = AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.ExistingXMLDiscard_NonExistingXMLRemove;
				return;
			}
			if (rdbMode_2.Checked)
			{
				modIndSettings.deletingMode = AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.ExistingXMLDiscard;
			}
		}

		/// <summary>
		/// Checks the radio that matches the stored mode. Any other enum value leaves the radios as
		/// they were.
		/// </summary>
		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			AutoGRAPHShell.Modules.OfflineDeviceProvider.ModIndSettings settingsObject = e.SettingsObject as AutoGRAPHShell.Modules.OfflineDeviceProvider.ModIndSettings;
			if (settingsObject == null)
			{
				return;
			}
			switch (settingsObject.deletingMode)
			{
			case AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.XMLRemove:
				rdbMode_0.Checked = true;
				return;
			case AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.ExistingXMLDiscard_NonExistingXMLRemove:
				rdbMode_1.Checked = true;
				return;
			case AutoGRAPHShell.Modules.OfflineDeviceProvider.DeletingMode.ExistingXMLDiscard:
				rdbMode_2.Checked = true;
				return;
			default:
				return;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out one column of seven rows: the options in rows 0–2, the note label in row 3 and
		/// the mode radios in rows 4–6, with the last row taking the remaining height. The radios
		/// share RadioGroupIndex 0, so checking one unchecks the others. The settings handlers are
		/// attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.layout = new TableLayoutPanel();
			this.rdbMode_2 = new CheckEdit();
			this.rdbMode_1 = new CheckEdit();
			this.rdbMode_0 = new CheckEdit();
			this.lab_DeletingNotes = new LabelControl();
			this.chkOption_2 = new CheckEdit();
			this.chkOption_1 = new CheckEdit();
			this.chkOption_0 = new CheckEdit();
			((ISupportInitialize)this.bs).BeginInit();
			this.layout.SuspendLayout();
			((ISupportInitialize)this.rdbMode_2.Properties).BeginInit();
			((ISupportInitialize)this.rdbMode_1.Properties).BeginInit();
			((ISupportInitialize)this.rdbMode_0.Properties).BeginInit();
			((ISupportInitialize)this.chkOption_2.Properties).BeginInit();
			((ISupportInitialize)this.chkOption_1.Properties).BeginInit();
			((ISupportInitialize)this.chkOption_0.Properties).BeginInit();
			base.SuspendLayout();
			this.layout.ColumnCount = 1;
			this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.layout.Controls.Add(this.rdbMode_2, 0, 6);
			this.layout.Controls.Add(this.rdbMode_1, 0, 5);
			this.layout.Controls.Add(this.rdbMode_0, 0, 4);
			this.layout.Controls.Add(this.lab_DeletingNotes, 0, 3);
			this.layout.Controls.Add(this.chkOption_2, 0, 2);
			this.layout.Controls.Add(this.chkOption_1, 0, 1);
			this.layout.Controls.Add(this.chkOption_0, 0, 0);
			this.layout.Dock = DockStyle.Fill;
			this.layout.Location = new Point(0, 0);
			this.layout.Name = StringDecoder.ResolveString("", 62468);
			this.layout.RowCount = 7;
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.layout.Size = new Size(300, 175);
			this.layout.TabIndex = 0;
			this.rdbMode_2.Dock = DockStyle.Top;
			this.rdbMode_2.Location = new Point(12, 148);
			this.rdbMode_2.Margin = new Padding(12, 0, 0, 0);
			this.rdbMode_2.Name = StringDecoder.ResolveString("", 58051);
			this.rdbMode_2.Properties.Caption = StringDecoder.ResolveString("", 62188);
			this.rdbMode_2.Properties.CheckStyle = CheckStyles.Radio;
			this.rdbMode_2.Properties.RadioGroupIndex = 0;
			this.rdbMode_2.Size = new Size(288, 19);
			this.rdbMode_2.TabIndex = 6;
			this.rdbMode_2.TabStop = false;
			this.rdbMode_1.Dock = DockStyle.Top;
			this.rdbMode_1.Location = new Point(12, 124);
			this.rdbMode_1.Margin = new Padding(12, 0, 0, 0);
			this.rdbMode_1.Name = StringDecoder.ResolveString("", 58584);
			this.rdbMode_1.Properties.Caption = StringDecoder.ResolveString("", 58523);
			this.rdbMode_1.Properties.CheckStyle = CheckStyles.Radio;
			this.rdbMode_1.Properties.RadioGroupIndex = 0;
			this.rdbMode_1.Size = new Size(288, 19);
			this.rdbMode_1.TabIndex = 5;
			this.rdbMode_1.TabStop = false;
			this.rdbMode_0.Dock = DockStyle.Top;
			this.rdbMode_0.Location = new Point(12, 100);
			this.rdbMode_0.Margin = new Padding(12, 0, 0, 0);
			this.rdbMode_0.Name = StringDecoder.ResolveString("", 59265);
			this.rdbMode_0.Properties.Caption = StringDecoder.ResolveString("", 57743);
			this.rdbMode_0.Properties.CheckStyle = CheckStyles.Radio;
			this.rdbMode_0.Properties.RadioGroupIndex = 0;
			this.rdbMode_0.Size = new Size(288, 19);
			this.rdbMode_0.TabIndex = 4;
			this.rdbMode_0.TabStop = false;
			this.lab_DeletingNotes.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lab_DeletingNotes.Dock = DockStyle.Top;
			this.lab_DeletingNotes.Location = new Point(0, 76);
			this.lab_DeletingNotes.Margin = new Padding(0);
			this.lab_DeletingNotes.Name = StringDecoder.ResolveString("", 61243);
			this.lab_DeletingNotes.Size = new Size(300, 20);
			this.lab_DeletingNotes.TabIndex = 3;
			this.lab_DeletingNotes.Text = StringDecoder.ResolveString("", 58060);
			this.chkOption_2.DataBindings.Add(new Binding(StringDecoder.ResolveString("", 59271), this.bs, StringDecoder.ResolveString("", 58514), true));
			this.chkOption_2.Dock = DockStyle.Top;
			this.chkOption_2.Location = new Point(0, 48);
			this.chkOption_2.Margin = new Padding(0);
			this.chkOption_2.Name = StringDecoder.ResolveString("", 63508);
			this.chkOption_2.Properties.Caption = StringDecoder.ResolveString("", 58461);
			this.chkOption_2.Size = new Size(300, 19);
			this.chkOption_2.TabIndex = 2;
			this.chkOption_1.DataBindings.Add(new Binding(StringDecoder.ResolveString("", 59271), this.bs, StringDecoder.ResolveString("", 59237), true));
			this.chkOption_1.Dock = DockStyle.Top;
			this.chkOption_1.Location = new Point(0, 24);
			this.chkOption_1.Margin = new Padding(0);
			this.chkOption_1.Name = StringDecoder.ResolveString("", 63151);
			this.chkOption_1.Properties.Caption = StringDecoder.ResolveString("", 58947);
			this.chkOption_1.Size = new Size(300, 19);
			this.chkOption_1.TabIndex = 1;
			this.chkOption_0.DataBindings.Add(new Binding(StringDecoder.ResolveString("", 59271), this.bs, StringDecoder.ResolveString("", 60524), true));
			this.chkOption_0.Dock = DockStyle.Top;
			this.chkOption_0.Location = new Point(0, 0);
			this.chkOption_0.Margin = new Padding(0);
			this.chkOption_0.Name = StringDecoder.ResolveString("", 62580);
			this.chkOption_0.Properties.Caption = StringDecoder.ResolveString("", 58715);
			this.chkOption_0.Size = new Size(300, 19);
			this.chkOption_0.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.Controls.Add(this.layout);
			base.Name = StringDecoder.ResolveString("", 59861);
			base.Size = new Size(300, 175);
			this.Text = StringDecoder.ResolveString("", 58360);
			this.SetControlSettings += new ControlSettingsEventHandler(this.OnSetControlSettings);
			this.GetControlSettings += new ControlSettingsEventHandler(this.OnGetControlSettings);
			((ISupportInitialize)this.bs).EndInit();
			this.layout.ResumeLayout(false);
			((ISupportInitialize)this.rdbMode_2.Properties).EndInit();
			((ISupportInitialize)this.rdbMode_1.Properties).EndInit();
			((ISupportInitialize)this.rdbMode_0.Properties).EndInit();
			((ISupportInitialize)this.chkOption_2.Properties).EndInit();
			((ISupportInitialize)this.chkOption_1.Properties).EndInit();
			((ISupportInitialize)this.chkOption_0.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
