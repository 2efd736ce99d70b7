using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using RennoNo.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ModIndSettings = RennoNo.Module.Settings.ModIndSettings;

namespace RennoNo.UI.Module.Form.Settings
{
	/// <inheritdoc />
	/// <summary>
	///     A group of settings concerning additional file storage locations used by this module.
	/// </summary>
	public class AdditionalPathsSettingsForm : ModuleControl
	{
		private IAutoGRAPHShell provider;

		/// <summary>
		///     The user data path.
		/// </summary>
		private string userDataPath;

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components;

		private LabelControl whatUserDataIsPathIsRelativeTo;

		/// <summary>
		/// 	A field text field showing the path to logging directory.
		/// </summary>
		private ButtonEdit onLogPath;

		/// <summary>
		///     A dialog for choosing the log folder.
		/// </summary>
		private FolderBrowserDialog egtLogDir;

		private AlertControl access;

		private LabelControl relativeStatus;

		/// <summary>
		///     The prefix of the text telling what the log path is relative to.
		/// </summary>
		[Translatable] public string str_RelativeTo = StringLookup.cud(12745);

		/// <inheritdoc />
		/// <summary>
		/// 	Simple constructor; <see cref="M:RennoNo.UI.Module.Form.Settings.AdditionalPathsSettingsForm.InitializeComponent" />.
		/// </summary>
		public AdditionalPathsSettingsForm() => this.InitializeComponent();

        /// <summary>
		///     Fires when the settings are to be retrieved from the UI; stores the log path
		///     relative to the user data folder.
		/// </summary>
		private void SetSettingsInUI(object sender, ControlSettingsEventArgs e)
		{
			ModIndSettings settings = e.SettingsObject as ModIndSettings;
			if (settings != null)
			{
				// Stores the path relative to the user data folder, so a log folder inside it
				// survives the folder moving.
				settings.LogPath = ((IAutoGRAPHShell)e.ShellProvider).GetRelativeFileName(userDataPath, this.onLogPath.Text, true);
			}
		}
		
		/// <summary>
		///     Fires when the settings are to be shown in the UI; fills in the absolute log path
		///     and the text telling what it is relative to.
		/// </summary>
		private void GetSettingsFromUI(object sender, ControlSettingsEventArgs e)
		{
			ModIndSettings settings = e.SettingsObject as ModIndSettings;
			if (settings == null)
			{
				return;
			}

			// The shell provider and user data folder are captured here, and later UI updates rely
			// on them, so this must run before the path text changes.
			provider = e.ShellProvider;
			userDataPath = provider.UserDataFolder;
			// The stored path is relative; it is expanded to absolute before it is shown so the
			// editor always holds a full path.
			this.onLogPath.Text = ((IAutoGRAPHShell)e.ShellProvider).GetAbsoluteFileName(userDataPath, settings.LogPath, false);
			// The label shows the prefix, a separator and the folder the path is measured from.
			this.relativeStatus.Text = str_RelativeTo + StringLookup.cud(12762) + userDataPath;
		}

		/// <summary>
		/// 	Opens a folder dialog for choosing the log folder.
		/// </summary>
		/// <param name="sender">
		/// 	The ButtonEdit.
		/// </param>
		/// <param name="e">
		/// 	The button pressed.
		/// </param>
		private void OpenFolder(object sender, ButtonPressedEventArgs e)
		{
			// Environment variables are expanded so the dialog can open at a path written with
			// them.
			string text = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
			this.egtLogDir.SelectedPath = text;
			if (string.IsNullOrWhiteSpace(this.egtLogDir.SelectedPath))
			{
				// Falls back to the user data folder when the editor is empty, so the dialog opens
				// somewhere meaningful.
				this.egtLogDir.SelectedPath = userDataPath;
			}

			try
			{
				// The text is only replaced when a different folder was chosen, compared without
				// case, so confirming the same folder raises no change event.
				if (this.egtLogDir.ShowDialog(this) == DialogResult.OK
				    && string.Compare(text, this.egtLogDir.SelectedPath, StringComparison.InvariantCultureIgnoreCase) != 0)
				{
					((ButtonEdit)sender).Text = this.egtLogDir.SelectedPath;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Refreshes the relative-path hint after every edit, whether typed or picked in the
		/// dialog.
		/// </summary>
		private void OnLogPathChanged(object sender, EventArgs e)
		{
			this.UpdateStatus();
		}

		/// <summary>
		///     Updates the status label's visibility.
		/// </summary>
		private void UpdateStatus()
		{
			// Uses the provider captured when settings were shown; a null result hides the label.
			string fileName = provider.GetRelativeFileName(userDataPath, this.onLogPath.Text, true);
			this.relativeStatus.Visible = fileName != null && fileName.StartsWith(StringLookup.cud(12760));
		}

		/// <inheritdoc />
		/// <summary>
		/// 		Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// 	True if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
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
			this.components = new Container();
			this.onLogPath = new ButtonEdit();
			this.whatUserDataIsPathIsRelativeTo = new LabelControl();
			this.egtLogDir = new FolderBrowserDialog();
			this.access = new AlertControl(this.components);
			this.relativeStatus = new LabelControl();
			((ISupportInitialize)this.bindingSource).BeginInit();
			((ISupportInitialize)this.onLogPath.Properties).BeginInit();
			this.SuspendLayout();
			this.onLogPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.onLogPath.Location = new Point(0, 24);
			this.onLogPath.Margin = new Padding(0, 4, 0, 0);
			this.onLogPath.Name = "onLogPath";
			this.onLogPath.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			this.onLogPath.Size = new Size(476, 20);
			this.onLogPath.TabIndex = 1;
			this.onLogPath.ButtonClick += new ButtonPressedEventHandler(this.OpenFolder);
			this.onLogPath.EditValueChanged += new EventHandler(this.OnLogPathChanged);
			this.whatUserDataIsPathIsRelativeTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.whatUserDataIsPathIsRelativeTo.AutoSizeMode = LabelAutoSizeMode.None;
			this.whatUserDataIsPathIsRelativeTo.Location = new Point(0, 0);
			this.whatUserDataIsPathIsRelativeTo.Margin = new Padding(0);
			this.whatUserDataIsPathIsRelativeTo.Name = StringLookup.cud(12599);
			this.whatUserDataIsPathIsRelativeTo.Size = new Size(476, 20);
			this.whatUserDataIsPathIsRelativeTo.TabIndex = 0;
			this.whatUserDataIsPathIsRelativeTo.Text = StringLookup.cud(12582);
			this.access.AutoHeight = true;
			this.access.ShowPinButton = false;
			this.relativeStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.relativeStatus.Appearance.Font = new Font(StringLookup.cud(12554), 7f);
			this.relativeStatus.Appearance.Image = Resources.Information;
			this.relativeStatus.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
			this.relativeStatus.Appearance.Options.UseFont = true;
			this.relativeStatus.Appearance.Options.UseImage = true;
			this.relativeStatus.Appearance.Options.UseImageAlign = true;
			this.relativeStatus.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.relativeStatus.ImageAlignToText = ImageAlignToText.LeftCenter;
			this.relativeStatus.Location = new Point(0, 48);
			this.relativeStatus.Margin = new Padding(0, 4, 0, 0);
			this.relativeStatus.Name = StringLookup.cud(12600);
			this.relativeStatus.Size = new Size(476, 20);
			this.relativeStatus.TabIndex = 2;
			this.relativeStatus.ToolTip = StringLookup.cud(12645);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.Controls.Add(this.relativeStatus);
			this.Controls.Add(this.onLogPath);
			this.Controls.Add(this.whatUserDataIsPathIsRelativeTo);
			this.Name = StringLookup.cud(12462);
			this.SettingsGroupIndex = 2;
			this.Size = new Size(476, 89);
			this.Text = StringLookup.cud(12635);
			this.SetControlSettings += new ControlSettingsEventHandler(this.SetSettingsInUI);
			this.GetControlSettings += new ControlSettingsEventHandler(this.GetSettingsFromUI);
			((ISupportInitialize)this.bindingSource).EndInit();
			((ISupportInitialize)this.onLogPath.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
