/*
 * Lets the user edit the shell's common settings across three tabs: vector map files, internet/WMS
 * service files and routing keys. The caller must assign Shell, IndexNames and InternetParams
 * before the form loads. Load fetches the settings, clones them and fills one editor control per
 * tab from the first element. FormClosed writes back only after the Save button: it copies that
 * element, lets each control write into the copy, and hands the array back to the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI
	{
	/// <summary>
	/// Dialog for editing the common map settings.
	/// </summary>
	public class FCommonSettings : DevExpress.XtraEditors.XtraForm
		{
		#region Variables declaration
		
		/// <summary>
		/// Load and FormClosed call this without a null check, so it must be set before the form is
		/// shown.
		/// </summary>
		internal AGInterfaces.UI.IAutoGRAPHShell Shell;
		
		/// <summary>
		/// Handed to the vector map control as mapTypes during Load, so changes after loading do
		/// not reach it.
		/// </summary>
		internal Classes.classIndexName[] IndexNames = null;
		/// <summary>
		/// Handed to the routing keys control as RoutingMaps during Load.
		/// </summary>
		internal InternetServiceMapParam[] InternetParams = null;
		
		/// <summary>
		/// Only the Save click sets this. FormClosed uses it to tell a save apart from Cancel or
		/// closing the window, which both discard edits.
		/// </summary>
		private bool saveRequested = false;
		
		/// <summary>
		/// These are created in Load only when the settings pass the setModuleCommon check.
		/// FormClosed repeats the same check before using them.
		/// </summary>
		private ucModuleCommonVecMaps vecMapsControl = null;
		private ucModuleCommonInternetMaps internetMapsControl = null;
		private ucModuleCommonRoutingKeys routingKeysControl = null;
				
		/// <summary>
		/// After Load this holds a clone of the shell's array, so edits stay off the shell's copy
		/// until saved. Only element 0 is read or replaced.
		/// </summary>
		private AGInterfaces.IAutoGRAPHSettings[] storedSettings = null;
		
		#endregion Variables declaration

		#region Controls declaration
		
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraTab.XtraTabControl tabControl = null;
		private DevExpress.XtraTab.XtraTabPage vecMapsPage = null;
		private DevExpress.XtraTab.XtraTabPage internetMapsPage = null;
		private DevExpress.XtraEditors.SplitContainerControl mainSplitContainer = null;
		private DevExpress.XtraEditors.SimpleButton saveButton = null;
		private DevExpress.XtraEditors.SimpleButton cancelButton = null;
		private DevExpress.XtraTab.XtraTabPage routingKeysPage = null;
		
		#endregion Controls declaration
		
		#region Constructor
		/// <summary>
		/// Constructor of the common preferences form.
		/// </summary>
		public FCommonSettings()
			{
			InitializeComponent();
			}
			
		private void FCommonSettings_Load(System.Object e, System.EventArgs r)
			{
			System.Guid unique = System.Guid.Empty;
			
			AGInterfaces.IAutoGRAPHSettings[] sets = Shell.GetMySettings(AGInterfaces.SettingsType.CommonSettings, AGInterfaces.ElementType.Shell, unique, AGInterfaces.InheritType.None);
			// loads the settings from where they're stored

			storedSettings = sets;

			// If the shell returns nothing, or the first element is not a setModuleCommon, no
			// editor control is created and the three tabs stay empty.
			if (storedSettings != null && storedSettings.Length != 0 && (storedSettings[0] is setModuleCommon))
				{
				// ok, settings are ok. load them in to handling dialogs

				AGInterfaces.Classes.SecurityLevel secVM = Shell.GetMinimumSecurityLevel(AGInterfaces.ElementType.Shell, AGInterfaces.SettingsType.CommonSettings, typeof(ucModuleCommonVecMaps));
				// Each level is applied to its own tab further down. None hides the tab, Write
				// makes it editable, and any other level shows it disabled, which means read-only.
				AGInterfaces.Classes.SecurityLevel secIM = Shell.GetMinimumSecurityLevel(AGInterfaces.ElementType.Shell, AGInterfaces.SettingsType.CommonSettings, typeof(ucModuleCommonInternetMaps));
				AGInterfaces.Classes.SecurityLevel secRT = Shell.GetMinimumSecurityLevel(AGInterfaces.ElementType.Shell, AGInterfaces.SettingsType.CommonSettings, typeof(ucModuleCommonRoutingKeys));

				// work on a copy of the settings
				storedSettings = Shell.CloneObject(storedSettings) as AGInterfaces.IAutoGRAPHSettings[];

				// Each control is translated before it is filled and placed on its tab.
				ucModuleCommonVecMaps vecMaps = new ucModuleCommonVecMaps();
				vecMapsControl = vecMaps;
				Shell.TranslateContainerControl(vecMapsControl);

				vecMapsControl.mapTypes = IndexNames;

				// All three controls read from the same cloned element 0.
				vecMapsControl.GetSettings(Shell, storedSettings[0], AGInterfaces.ElementType.Shell, System.Guid.Empty, null);
				vecMapsControl.Dock = DockStyle.Fill;
				vecMapsPage.Controls.Add(vecMapsControl);
				vecMapsPage.PageVisible = !(secVM == AGInterfaces.Classes.SecurityLevel.None);
				vecMapsControl.Enabled = secVM == AGInterfaces.Classes.SecurityLevel.Write;

				// load the internet maps.
				internetMapsControl = new ucModuleCommonInternetMaps();
				Shell.TranslateContainerControl(internetMapsControl);

				internetMapsControl.GetSettings(Shell, storedSettings[0], AGInterfaces.ElementType.Shell, System.Guid.Empty, null);
				internetMapsControl.Dock = DockStyle.Fill;

				// Shows only the first panel of the internet maps control's split container on
				// this form.
				internetMapsControl.splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
				internetMapsPage.Controls.Add(internetMapsControl);
				internetMapsPage.PageVisible = !(secIM == AGInterfaces.Classes.SecurityLevel.None);
				internetMapsControl.Enabled = secIM == AGInterfaces.Classes.SecurityLevel.Write;

				// load the routing keys.
				ucModuleCommonRoutingKeys routingKeys = new ucModuleCommonRoutingKeys();
				routingKeysControl = routingKeys;
				Shell.TranslateContainerControl(routingKeysControl);

				routingKeysControl.RoutingMaps = InternetParams;

				routingKeysControl.GetSettings(Shell, storedSettings[0], AGInterfaces.ElementType.Shell, System.Guid.Empty, null);
				
				routingKeysControl.Dock = DockStyle.Fill;
				routingKeysPage.Controls.Add(routingKeysControl);
				routingKeysPage.PageVisible = !(secRT == AGInterfaces.Classes.SecurityLevel.None);
				routingKeysControl.Enabled = secRT == AGInterfaces.Classes.SecurityLevel.Write;
				}
			}
		#endregion Constructor

		/// <summary>
		/// Only sets the flag and closes. The actual saving happens in FormClosed.
		/// </summary>
		private void saveAndClose_Click(System.Object sender, System.EventArgs args)
			{
			// ok, done. wrap up.

			saveRequested = true;
			this.Close();
			
			}

		/// <summary>
		/// Closes without setting saveRequested, so FormClosed discards all edits.
		/// </summary>
		private void close_Click(System.Object sender, System.EventArgs args)
			{
			// ok, just exit
			this.Close();

			}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				if (components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose(disposing);
			}
			#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.vecMapsPage = new DevExpress.XtraTab.XtraTabPage();
			this.internetMapsPage = new DevExpress.XtraTab.XtraTabPage();
			this.mainSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.saveButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.routingKeysPage = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedTabPage = this.vecMapsPage;
			this.tabControl.Size = new System.Drawing.Size(664, 352);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.vecMapsPage,
            this.internetMapsPage,
            this.routingKeysPage});
			// 
			// vecMapsPage
			// 
			this.vecMapsPage.Name = "vecMapsPage";
			this.vecMapsPage.Size = new System.Drawing.Size(658, 324);
			this.vecMapsPage.Text = "Vector &\r\ngeometry oddity Map files";
			// 
			// internetMapsPage
			// 
			this.internetMapsPage.Name = "internetMapsPage";
			this.internetMapsPage.Size = new System.Drawing.Size(658, 324);
			this.internetMapsPage.Text = "&Internet/WMS Service\r\ndefinition files";
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.mainSplitContainer.Horizontal = false;
			this.mainSplitContainer.IsSplitterFixed = true;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.mainSplitContainer.Name = "mainSplitContainer";
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.tabControl);
			this.mainSplitContainer.Panel1.Text = "Panel1";
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.saveButton);
			this.mainSplitContainer.Panel2.Controls.Add(this.cancelButton);
			this.mainSplitContainer.Panel2.Text = "Panel2";
			this.mainSplitContainer.Size = new System.Drawing.Size(664, 403);
			this.mainSplitContainer.SplitterPosition = 46;
			this.mainSplitContainer.TabIndex = 1;
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(543, 12);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(109, 23);
			this.saveButton.TabIndex = 1;
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new System.EventHandler(this.saveAndClose_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(428, 12);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(109, 23);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.close_Click);
			// 
			// routingKeysPage
			// 
			this.routingKeysPage.Name = "routingKeysPage";
			this.routingKeysPage.Size = new System.Drawing.Size(658, 324);
			this.routingKeysPage.Text = "&Routing key file";
			// 
			// FCommonSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(664, 403);
			this.Controls.Add(this.mainSplitContainer);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FCommonSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Common Preferences";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FCommonSettings_FormClosed);
			this.Load += new System.EventHandler(this.FCommonSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

			}
		#endregion Windows Form Designer generated code
		
		/// <summary>
		/// Runs on every close, whichever way the form was closed. Without saveRequested, nothing
		/// is written back.
		/// </summary>
		private void FCommonSettings_FormClosed(System.Object e, System.Windows.Forms.FormClosedEventArgs m)
			{
			
			// determine if we are to store the settings

			if (saveRequested == true)
				{
				// ok, was closed by the saving button. if not, we don't save.
				// check to see if we have a valid settings structure.

				if (storedSettings != null && storedSettings.Length != 0 && (storedSettings[0] is setModuleCommon))
					{
					// clone the settings

					setModuleCommon settings = new setModuleCommon((setModuleCommon)(storedSettings[0]));
					System.Guid unique = System.Guid.Empty;
		
					// All three controls write into the same fresh copy, each supplying its own
					// part of the common settings.
					vecMapsControl.SetSettings(Shell, settings, AGInterfaces.ElementType.Shell, unique);
					internetMapsControl.SetSettings(Shell, settings, AGInterfaces.ElementType.Shell, unique);
					routingKeysControl.SetSettings(Shell, settings, AGInterfaces.ElementType.Shell, unique);

					// Element 0 is replaced only after all three controls have written into the
					// copy. Any other elements stay as cloned in Load.
					storedSettings[0] = settings;

					// The whole array goes back to the shell under the same settings and element
					// types it was loaded with.
					Shell.SetMySettings(storedSettings, AGInterfaces.SettingsType.CommonSettings, AGInterfaces.ElementType.Shell, unique);
					}
				}

			}
			}

	}
