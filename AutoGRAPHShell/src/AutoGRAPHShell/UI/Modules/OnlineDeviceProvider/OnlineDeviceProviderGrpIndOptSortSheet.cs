namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using AGInterfaces.UI;

	using AutoGRAPHShell.Modules.OnlineDeviceProvider;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;

	/// <summary>
	/// Options page within the Settings form which allows the user to enable sorting (grouping)
	/// of the data and to force a resort of the existing data.
	/// </summary>
	public class OnlineDeviceProviderGrpIndOptSortSheet :
		ModuleControl
	{
		#region Fields
		/// <summary>
		/// Reference to the AutoGRAPHShell.
		/// </summary>
		internal AGInterfaces.IAutoGRAPHShell Shell;

		/// <summary>
		/// Required designer field.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Checkbox on the page indicating whether to enable sorting or not.
		/// </summary>
		private CheckEdit sortDataValues;

		/// <summary>
		/// Simple button to "sort data now".
		/// </summary>
		private SimpleButton sortNow;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="OnlineDeviceProviderGrpIndOptSortSheet"/> class.
		/// </summary>
		public OnlineDeviceProviderGrpIndOptSortSheet()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Handles the trigger for when the settings objects should be given to this page so that
		/// the controls can be populated with settings - for editing.
		/// </summary>
		/// <param name="sender">Reference to the object that triggered this method.</param>
		/// <param name="e">Event arguments.</param>
		private void OnlineDeviceProviderGrpIndOptSortSheet_ControlSettingsAvailable(
			object sender, ControlSettingsEventArgs e)
		{
			if (e.SettingsObject is DataSortSettings settings)
			{
				sortDataValues.Checked = sortNow.Enabled = settings.sortData;
			}
		}

		/// <summary>
		/// Handles the trigger for when the page has been required to populate the setting objects
		/// it manages with any changes the user has made to the 'settings' on the page. 
		/// </summary>
		/// <param name="sender">Reference to the object that triggered this method.</param>
		/// <param name="e">Event arguments.</param>
		private void OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings(
			object sender, ControlSettingsEventArgs e)
		{
			if (e.SettingsObject is DataSortSettings settings)
			{
				settings.sortData = sortDataValues.Checked;
			}
		}

		/// <summary>
		/// Handles the <see cref="SimpleButton.Click"/> event of the 
		/// <see cref="OnlineDeviceProviderGrpIndOptSortSheet.sortNow" /> control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance
		/// containing the event data.</param>
		private void SortNow_Click(
			object sender, EventArgs e)
		{
			new ForceResortData()
			{
				resultFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder(),
				autoGraphShell = (AGInterfaces.UI.IAutoGRAPHShell)Shell
			}.ShowDialog();
		}

		/// <summary>
		/// Handles the <see cref="CheckEdit.CheckedChanged"/> event of the 
		/// <see cref="sortDataValues"/> control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance
		/// containing the event data.</param>
		private void SortDataValues_CheckedChanged(
			object sender, EventArgs e)
		{
			//Enable / disable the sortNow button based on whether sorting is enabled.
			sortNow.Enabled = sortDataValues.Checked;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify the
		/// contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			sortDataValues = new CheckEdit();
			sortNow = new SimpleButton();
			((System.ComponentModel.ISupportInitialize)sortDataValues.Properties).BeginInit();
			SuspendLayout();
			// 
			// sortDataValues
			// 
			sortDataValues.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			sortDataValues.Location = new System.Drawing.Point(0, 3);
			sortDataValues.Name = "sortDataValues";
			sortDataValues.Properties.Caption = "Sort data based on series group allocation (enable data index sheets).";
			sortDataValues.Size = new System.Drawing.Size(249, 19);
			sortDataValues.TabIndex = 0;
			sortDataValues.CheckedChanged += new EventHandler(SortDataValues_CheckedChanged);
			// 
			// sortNow
			// 
			sortNow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			sortNow.Location = new System.Drawing.Point(255, 1);
			sortNow.Name = "sortNow";
			sortNow.Size = new System.Drawing.Size(115, 23);
			sortNow.TabIndex = 1;
			sortNow.Text = "Sort Data Now...";
			sortNow.Click += new System.EventHandler(SortNow_Click);
			// 
			// OnlineDeviceProviderGrpIndOptSortSheet
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(sortNow);
			Controls.Add(sortDataValues);
			Name = "OnlineDeviceProviderGrpIndOptSortSheet";
			Size = new System.Drawing.Size(370, 39);
			Text = "Online Device Output - Set group and sort options";
			SetControlSettings += new ControlSettingsEventHandler(OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings);
			GetControlSettings += new ControlSettingsEventHandler(OnlineDeviceProviderGrpIndOptSortSheet_ControlSettingsAvailable);
			((System.ComponentModel.ISupportInitialize)sortDataValues.Properties).EndInit();
			ResumeLayout(false);

		}


		#endregion
	}
}
