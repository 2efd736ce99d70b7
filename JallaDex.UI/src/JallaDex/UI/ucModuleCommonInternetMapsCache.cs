/*
 * Settings page for choosing the folder used by the internet map cache. On GetControlSettings the
 * page keeps the shell provider in sp, shows the stored cache path as an absolute path and builds
 * the note text. On SetControlSettings it checks the typed folder, offers to create it if it is
 * missing, and writes it back through GetRelativeFileName against the user data folder. Until the
 * first GetControlSettings, sp is null, so edits do not toggle the note.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using Path = System.IO.Path;
using Directory = System.IO.Directory;

namespace JallaDex.UI
{
	public partial class ucModuleCommonInternetMapsCache : ModuleControl
	{
		/// <summary>
		/// Shell provider from the last GetControlSettings. While it is null,
		/// cacheFolderEdit_EditValueChanged does nothing.
		/// </summary>
		IAutoGRAPHShell sp;
		System.ComponentModel.IContainer components;

		DevExpress.XtraEditors.LabelControl label1;

		DevExpress.XtraEditors.ButtonEdit cacheFolderEdit;
		/// <summary>
		/// Prefix of the note text. control_GetControlSettings adds a resource string and the user
		/// data folder path to it.
		/// </summary>
		[Translatable]
		public string relativeTo = "«Relative to the «Real User Data Folder»: ";
		System.Windows.Forms.FolderBrowserDialog cacheFolderBrowser;
		DevExpress.XtraEditors.LabelControl relativeToLabel;
		/// <summary>
		/// Shown by control_SetControlSettings only when the expanded folder does not exist.
		/// </summary>
		[Translatable]
		public string createFolderQuestion = "«Selected folder does not exist. Do you want to create it?";
		/// <summary>
		/// Replaced on each GetControlSettings by an object built from the host's settings, and
		/// read for cachePath. Saving writes to the event's settings object, not to this field.
		/// </summary>
		setModuleCommon settings = new setModuleCommon();

		public ucModuleCommonInternetMapsCache ()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Saves the folder into the host's settings object. Settings of any other type are
		/// ignored.
		/// </summary>
		private void control_SetControlSettings (object sender, ControlSettingsEventArgs e)
		{
			setModuleCommon s = e.SettingsObject as setModuleCommon;

			if (s == null) return;

			string text = cacheFolderEdit.Text;
			// The expanded form is used only to test for and create the folder. The stored
			// relative name is built from the text as typed.
			string path = Environment.ExpandEnvironmentVariables (text);

			// An existing folder is stored at once, without asking.
			if (Directory.Exists (path))
			{
				s.cachePath = e.ShellProvider.GetRelativeFileName (e.ShellProvider.UserDataFolder, text, true);
				return;
			}

			// The try runs only on Yes. Answering No leaves s.cachePath at its earlier value, so
			// the setting does not change.
			if (XtraMessageBox.Show (createFolderQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) try
			{
				Directory.CreateDirectory (path);

				s.cachePath = e.ShellProvider.GetRelativeFileName (e.ShellProvider.UserDataFolder, text, true);
			}
			catch (Exception ex)
			{
				// If CreateDirectory throws, the assignment above it is skipped. cachePath keeps
				// its old value and the error text is shown instead.
				XtraMessageBox.Show (ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Shows the note only for folders inside the user data folder. For example, a relative
		/// result of "Cache\Maps" shows it, while "..\Maps", a rooted result or null hides it.
		/// </summary>
		private void cacheFolderEdit_EditValueChanged (object sender, EventArgs e)
		{
			if (sp != null)
			{
				string relative = sp.GetRelativeFileName (sp.UserDataFolder, cacheFolderEdit.Text, true);
				// A relative path that starts with ".." climbs out of the user data folder. The
				// note is shown only for paths stored relative inside that folder.
				relativeToLabel.Visible = (relative != null && !Path.IsPathRooted (relative) && !relative.StartsWith (".."));
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Components are disposed only on an explicit Dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose ();
			}

			base.Dispose (disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent ()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.cacheFolderEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.cacheFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.relativeToLabel = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.cacheFolderEdit.Properties)).BeginInit();
			// Paired with EndInit and ResumeLayout at the end, so properties and layout are
			// applied once.
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(683, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "«Cache Folder»";
			// 
			// cacheFolderEdit
			// 
			this.cacheFolderEdit.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cacheFolderEdit.Location = new System.Drawing.Point(0, 24);
			this.cacheFolderEdit.Name = "cacheFolderEdit";
			this.cacheFolderEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.cacheFolderEdit.Size = new System.Drawing.Size(683, 20);
			this.cacheFolderEdit.TabIndex = 2;
			this.cacheFolderEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler (this.cacheFolderEdit_Properties_ButtonClick);
			// Drives the visibility of relativeToLabel whenever the folder text changes.
			this.cacheFolderEdit.EditValueChanged += new System.EventHandler (this.cacheFolderEdit_EditValueChanged);
			// 
			// relativeToLabel
			// 
			this.relativeToLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.relativeToLabel.Appearance.Font = new System.Drawing.Font(ResourceStringTable.GetString(25795), 7F);
			this.relativeToLabel.Appearance.Image = global::JallaDex.UI.Properties.Resources.BitmapIcon43;
			this.relativeToLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.relativeToLabel.Appearance.Options.UseFont = true;
			this.relativeToLabel.Appearance.Options.UseImage = true;
			this.relativeToLabel.Appearance.Options.UseImageAlign = true;
			this.relativeToLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.relativeToLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.relativeToLabel.Location = new System.Drawing.Point(0, 48);
			this.relativeToLabel.Name = "relativeToLabel";
			this.relativeToLabel.Size = new System.Drawing.Size(683, 20);
			this.relativeToLabel.TabIndex = 3;
			// Hidden at start. Only cacheFolderEdit_EditValueChanged shows it.
			this.relativeToLabel.Visible = false;
			// 
			// ucModuleCommonInternetMapsCache
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.relativeToLabel);
			this.Controls.Add (this.cacheFolderEdit);
			this.Controls.Add (this.label1);
			this.Name = "ucModuleCommonInternetMapsCache";
			this.SettingsGroupIndex = 3;
			this.Size = new System.Drawing.Size(683, 251);
			this.Text = "«Internet Map – Cache»";
			// The host raises GetControlSettings to load the page and SetControlSettings to save
			// it.
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.control_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.control_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.cacheFolderEdit.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Loads the page from the host's settings and keeps the shell provider for later edits.
		/// </summary>
		private void control_GetControlSettings (object sender, ControlSettingsEventArgs e)
		{
			setModuleCommon s = e.SettingsObject as setModuleCommon;

			if (s == null) return;

			settings = new setModuleCommon (s);
			// Stored before the text is set, so the EditValueChanged handler raised by the next
			// assignment can already compute the note's visibility.
			sp = e.ShellProvider;
			string user = sp.UserDataFolder;
			// The stored cachePath is resolved against the user data folder so the box always
			// shows a full path.
			cacheFolderEdit.Text = sp.GetAbsoluteFileName (user, settings.cachePath, false);
			relativeToLabel.Text = relativeTo + ResourceStringTable.GetString (25799) + user;
		}
	}
}
