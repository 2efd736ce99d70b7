/*
 * Builds an options panel of DevExpress check boxes and two lookup editors, each bound by a
 * Windows Forms data binding to the settings property named in that binding. The element-type
 * constructor runs the parameterless one first, so the controls exist before it hides those that
 * do not apply to tests or element lists. ClearOptionCheckedChanged runs when the script,
 * test-name or directory check box changes, and it disables the narrower clear options while a
 * broader one is checked.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorModIndOptSheet : ModuleControl, IWebLookups
	{
		System.ComponentModel.IContainer components;
		DevExpress.XtraEditors.CheckEdit sortElementsDescendingCheckEdit;
		DevExpress.XtraEditors.CheckEdit placeDirectoriesFirstCheckEdit;
		DevExpress.XtraEditors.CheckEdit displayFilenameCheckEdit;
		DevExpress.XtraEditors.CheckEdit showGroupsCheckEdit;
		DevExpress.XtraEditors.CheckEdit openNonMtsAsUntitledCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearLoadDataCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearCalibrationDataCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearMethodCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearScriptCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearTestNameCheckEdit;
		DevExpress.XtraEditors.CheckEdit clearDirectoryCheckEdit;
		DevExpress.XtraEditors.LookUpEdit clearDirectoryPathLookUpEdit;
		DevExpress.XtraEditors.LabelControl subdirectoriesLabel;
		DevExpress.XtraEditors.LookUpEdit clearSubdirectoriesPathLookUpEdit;
		DevExpress.XtraEditors.CheckEdit hideTestFilesCheckEdit;
		DevExpress.XtraEditors.PanelControl clearDirectoryPanel;
		DevExpress.XtraEditors.CheckEdit showRunningTimerCheckEdit;
		DevExpress.XtraEditors.CheckEdit consumeEnterKeyEventsCheckEdit;
		DevExpress.XtraEditors.CheckEdit playAudioFeedbackCheckEdit;

		/// <summary>
		/// These items use plain numbers 1 to 5 as values, while the sort items below use Sort
		/// members.
		/// </summary>
		[Translatable] public LookUpEditItem[] hideFilesComboBoxItems =
		{
			new LookUpEditItem(1, "All Files"),
			new LookUpEditItem(2, "*.dat, *.mts"),
			new LookUpEditItem(3, "*.AutoGRAPH.element"),
			new LookUpEditItem(4, "*.mts.element"),
			new LookUpEditItem(5, "Directories")
		};

		[Translatable] public LookUpEditItem[] sortFilesComboBoxItems =
		{
			new LookUpEditItem(AutoGRAPHShell.Modules.ElementSelector.Sort.NameUp, "Name Ascending"),
			new LookUpEditItem(AutoGRAPHShell.Modules.ElementSelector.Sort.NameDown, "Name Descending")
		};

		public ElementSelectorModIndOptSheet()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Element types other than Test and ElementList keep every option visible.
		/// </summary>
		public ElementSelectorModIndOptSheet(ElementType elementType) : this()
		{
			if (elementType == ElementType.Test)
			{
				hideTestFilesCheckEdit.Visible = consumeEnterKeyEventsCheckEdit.Visible = playAudioFeedbackCheckEdit.Visible = false;
			}
			else if (elementType == ElementType.ElementList)
			{
				// Element lists keep only the sorting, directory-order, hide-test-files, Enter-key
				// and audio options.
				displayFilenameCheckEdit.Visible = showGroupsCheckEdit.Visible = openNonMtsAsUntitledCheckEdit.Visible = clearLoadDataCheckEdit.Visible = clearCalibrationDataCheckEdit.Visible = clearMethodCheckEdit.Visible = clearScriptCheckEdit.Visible = clearTestNameCheckEdit.Visible = clearDirectoryCheckEdit.Visible = clearDirectoryPathLookUpEdit.Visible = subdirectoriesLabel.Visible = clearSubdirectoriesPathLookUpEdit.Visible = showRunningTimerCheckEdit.Visible = false;
			}
		}

		/// <summary>
		/// Example: with script checked, test name, the directory check box, the label and both
		/// lookups are disabled. With script unchecked and test name checked, test name stays
		/// enabled but the directory group is disabled. Disabling a box does not clear its Checked
		/// value, so that value still counts.
		/// </summary>
		void ClearOptionCheckedChanged(object sender, EventArgs e)
		{
			clearTestNameCheckEdit.Enabled = !clearScriptCheckEdit.Checked;
			bool enabled = !clearScriptCheckEdit.Checked && !clearTestNameCheckEdit.Checked;
			clearDirectoryCheckEdit.Enabled = enabled;
			// The path lookup also needs the directory box checked. The subdirectories lookup does
			// not.
			clearDirectoryPathLookUpEdit.Enabled = enabled && clearDirectoryCheckEdit.Checked;
			subdirectoriesLabel.Enabled = enabled;
			clearSubdirectoriesPathLookUpEdit.Enabled = enabled;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls docked to the top stack in reverse of their Controls.Add order, so
		/// sortElementsDescendingCheckEdit, added last, sits at the top.
		/// </summary>
		private void InitializeComponent()
		{
			sortElementsDescendingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			placeDirectoriesFirstCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			displayFilenameCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			showGroupsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			openNonMtsAsUntitledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearLoadDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearCalibrationDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearMethodCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearScriptCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearTestNameCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearDirectoryCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearDirectoryPathLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			subdirectoriesLabel = new DevExpress.XtraEditors.LabelControl();
			clearSubdirectoriesPathLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			hideTestFilesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			clearDirectoryPanel = new DevExpress.XtraEditors.PanelControl();
			showRunningTimerCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			consumeEnterKeyEventsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			playAudioFeedbackCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.sortElementsDescendingCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.placeDirectoriesFirstCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.displayFilenameCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.showGroupsCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.openNonMtsAsUntitledCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearLoadDataCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearCalibrationDataCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearMethodCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearScriptCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearTestNameCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryPathLookUpEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearSubdirectoriesPathLookUpEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.hideTestFilesCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryPanel).BeginInit();
			this.clearDirectoryPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.showRunningTimerCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.consumeEnterKeyEventsCheckEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.playAudioFeedbackCheckEdit.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// sortElementsDescendingCheckEdit
			// 
			this.sortElementsDescendingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SortElementsDescending", true));
			this.sortElementsDescendingCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.sortElementsDescendingCheckEdit.Location = new System.Drawing.Point(0, 0);
			this.sortElementsDescendingCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.sortElementsDescendingCheckEdit.Name = "SortElementsDescending";
			this.sortElementsDescendingCheckEdit.Properties.Caption = "Sort elements descending";
			this.sortElementsDescendingCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.sortElementsDescendingCheckEdit.TabIndex = 0;
			// 
			// placeDirectoriesFirstCheckEdit
			// 
			this.placeDirectoriesFirstCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "PlaceDirectoriesFirst", true));
			this.placeDirectoriesFirstCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.placeDirectoriesFirstCheckEdit.Location = new System.Drawing.Point(0, 19);
			this.placeDirectoriesFirstCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.placeDirectoriesFirstCheckEdit.Name = "PlaceDirectoriesFirst";
			this.placeDirectoriesFirstCheckEdit.Properties.Caption = "Place directories first";
			this.placeDirectoriesFirstCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.placeDirectoriesFirstCheckEdit.TabIndex = 1;
			// 
			// displayFilenameCheckEdit
			// 
			this.displayFilenameCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DisplayFilenameInsteadOfTestName", true));
			this.displayFilenameCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.displayFilenameCheckEdit.Location = new System.Drawing.Point(0, 38);
			this.displayFilenameCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.displayFilenameCheckEdit.Name = "DisplayFilenameInsteadOfTestName";
			this.displayFilenameCheckEdit.Properties.Caption = "Display filename instead of test name";
			this.displayFilenameCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.displayFilenameCheckEdit.TabIndex = 2;
			// 
			// showGroupsCheckEdit
			// 
			this.showGroupsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ShowGroupsInTestList", true));
			this.showGroupsCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.showGroupsCheckEdit.Location = new System.Drawing.Point(0, 76);
			this.showGroupsCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.showGroupsCheckEdit.Name = "ShowGroupsInTestList";
			this.showGroupsCheckEdit.Properties.Caption = "Show groups in test list";
			this.showGroupsCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.showGroupsCheckEdit.TabIndex = 4;
			// 
			// openNonMtsAsUntitledCheckEdit
			// 
			this.openNonMtsAsUntitledCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OpenNonMTSTestFilesAsUntitled", true));
			this.openNonMtsAsUntitledCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.openNonMtsAsUntitledCheckEdit.Location = new System.Drawing.Point(0, 95);
			this.openNonMtsAsUntitledCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.openNonMtsAsUntitledCheckEdit.Name = "OpenNonMTSTestFilesAsUntitled";
			this.openNonMtsAsUntitledCheckEdit.Properties.Caption = "Open non-MTS test files as untitled";
			this.openNonMtsAsUntitledCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.openNonMtsAsUntitledCheckEdit.TabIndex = 5;
			// 
			// clearLoadDataCheckEdit
			// 
			this.clearLoadDataCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearLoadDataOfActiveTest", true));
			this.clearLoadDataCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearLoadDataCheckEdit.Location = new System.Drawing.Point(0, 114);
			this.clearLoadDataCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearLoadDataCheckEdit.Name = "ClearLoadDataOfActiveTest";
			this.clearLoadDataCheckEdit.Properties.Caption = "Clear load data of active test";
			this.clearLoadDataCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.clearLoadDataCheckEdit.TabIndex = 6;
			// 
			// clearCalibrationDataCheckEdit
			// 
			this.clearCalibrationDataCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearCalibrationDataOfActiveTest", true));
			this.clearCalibrationDataCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearCalibrationDataCheckEdit.Location = new System.Drawing.Point(0, 133);
			this.clearCalibrationDataCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearCalibrationDataCheckEdit.Name = "ClearCalibrationDataOfActiveTest";
			this.clearCalibrationDataCheckEdit.Properties.Caption = "Clear calibration data of active test";
			this.clearCalibrationDataCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.clearCalibrationDataCheckEdit.TabIndex = 7;
			// 
			// clearMethodCheckEdit
			// 
			this.clearMethodCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearMethodOfActiveTest", true));
			this.clearMethodCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearMethodCheckEdit.Location = new System.Drawing.Point(0, 152);
			this.clearMethodCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearMethodCheckEdit.Name = "ClearMethodOfActiveTest";
			this.clearMethodCheckEdit.Properties.Caption = "Clear method of active test";
			this.clearMethodCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.clearMethodCheckEdit.TabIndex = 8;
			// 
			// clearScriptCheckEdit
			// 
			this.clearScriptCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearScriptOfActiveTest", true));
			this.clearScriptCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearScriptCheckEdit.Location = new System.Drawing.Point(0, 171);
			this.clearScriptCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearScriptCheckEdit.Name = "ClearScriptOfActiveTest";
			this.clearScriptCheckEdit.Properties.Caption = "Clear script of active test";
			this.clearScriptCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.clearScriptCheckEdit.TabIndex = 9;
			this.clearScriptCheckEdit.CheckedChanged += new System.EventHandler(this.ClearOptionCheckedChanged);
			// 
			// clearTestNameCheckEdit
			// 
			this.clearTestNameCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearTestName", true));
			this.clearTestNameCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearTestNameCheckEdit.Location = new System.Drawing.Point(0, 190);
			this.clearTestNameCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearTestNameCheckEdit.Name = "ClearTestName";
			this.clearTestNameCheckEdit.Properties.Caption = "Clear test name";
			this.clearTestNameCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.clearTestNameCheckEdit.TabIndex = 10;
			this.clearTestNameCheckEdit.CheckedChanged += new System.EventHandler(this.ClearOptionCheckedChanged);
			// 
			// clearDirectoryCheckEdit
			// 
			this.clearDirectoryCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearSpecifiedDirectory", true));
			this.clearDirectoryCheckEdit.Location = new System.Drawing.Point(0, 3);
			this.clearDirectoryCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.clearDirectoryCheckEdit.Name = "ClearSpecifiedDirectory";
			this.clearDirectoryCheckEdit.Properties.Caption = "Clear specified directory";
			this.clearDirectoryCheckEdit.Size = new System.Drawing.Size(185, 19);
			this.clearDirectoryCheckEdit.TabIndex = 0;
			this.clearDirectoryCheckEdit.CheckedChanged += new System.EventHandler(this.ClearOptionCheckedChanged);
			// 
			// clearDirectoryPathLookUpEdit
			// 
			this.clearDirectoryPathLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.clearDirectoryPathLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearSpecifiedDirectoryPath", true));
			this.clearDirectoryPathLookUpEdit.Enabled = false;
			this.clearDirectoryPathLookUpEdit.Location = new System.Drawing.Point(193, 2);
			this.clearDirectoryPathLookUpEdit.Name = "ClearSpecifiedDirectoryPath";
			this.clearDirectoryPathLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.clearDirectoryPathLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "Name")});
			this.clearDirectoryPathLookUpEdit.Properties.DisplayMember = "DisplayMember";
			this.clearDirectoryPathLookUpEdit.Properties.NullText = "";
			this.clearDirectoryPathLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.clearDirectoryPathLookUpEdit.Properties.ShowFooter = false;
			this.clearDirectoryPathLookUpEdit.Properties.ShowHeader = false;
			this.clearDirectoryPathLookUpEdit.Properties.ValueMember = "Value";
			this.clearDirectoryPathLookUpEdit.Size = new System.Drawing.Size(165, 20);
			this.clearDirectoryPathLookUpEdit.TabIndex = 1;
			this.clearDirectoryPathLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
			// 
			// subdirectoriesLabel
			// 
			this.subdirectoriesLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.subdirectoriesLabel.Location = new System.Drawing.Point(0, 25);
			this.subdirectoriesLabel.Margin = new System.Windows.Forms.Padding(0);
			this.subdirectoriesLabel.Name = "labelControl1";
			this.subdirectoriesLabel.Size = new System.Drawing.Size(185, 20);
			this.subdirectoriesLabel.TabIndex = 2;
			this.subdirectoriesLabel.Text = "      ...and all subdirectories";
			// 
			// clearSubdirectoriesPathLookUpEdit
			// 
			this.clearSubdirectoriesPathLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.clearSubdirectoriesPathLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ClearSpecifiedDirectoryPathAndSubdirectories", true));
			this.clearSubdirectoriesPathLookUpEdit.Location = new System.Drawing.Point(193, 25);
			this.clearSubdirectoriesPathLookUpEdit.Name = "ClearSpecifiedDirectoryPathAndSubdirectories";
			this.clearSubdirectoriesPathLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.clearSubdirectoriesPathLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "Name")});
			this.clearSubdirectoriesPathLookUpEdit.Properties.DisplayMember = "DisplayMember";
			this.clearSubdirectoriesPathLookUpEdit.Properties.NullText = "";
			this.clearSubdirectoriesPathLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.clearSubdirectoriesPathLookUpEdit.Properties.ShowFooter = false;
			this.clearSubdirectoriesPathLookUpEdit.Properties.ShowHeader = false;
			this.clearSubdirectoriesPathLookUpEdit.Properties.ValueMember = "Value";
			this.clearSubdirectoriesPathLookUpEdit.Size = new System.Drawing.Size(165, 20);
			this.clearSubdirectoriesPathLookUpEdit.TabIndex = 3;
			this.clearSubdirectoriesPathLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
			// 
			// hideTestFilesCheckEdit
			// 
			this.hideTestFilesCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "HideTestFiles", true));
			this.hideTestFilesCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.hideTestFilesCheckEdit.Location = new System.Drawing.Point(0, 57);
			this.hideTestFilesCheckEdit.Name = "HideTestFiles";
			this.hideTestFilesCheckEdit.Properties.Caption = "Hide test files";
			this.hideTestFilesCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.hideTestFilesCheckEdit.TabIndex = 3;
			// 
			// clearDirectoryPanel
			// 
			this.clearDirectoryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.clearDirectoryPanel.Controls.Add(this.clearSubdirectoriesPathLookUpEdit);
			this.clearDirectoryPanel.Controls.Add(this.subdirectoriesLabel);
			this.clearDirectoryPanel.Controls.Add(this.clearDirectoryPathLookUpEdit);
			this.clearDirectoryPanel.Controls.Add(this.clearDirectoryCheckEdit);
			this.clearDirectoryPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearDirectoryPanel.Location = new System.Drawing.Point(0, 247);
			this.clearDirectoryPanel.Margin = new System.Windows.Forms.Padding(0);
			this.clearDirectoryPanel.Name = "panel";
			this.clearDirectoryPanel.Size = new System.Drawing.Size(360, 49);
			this.clearDirectoryPanel.TabIndex = 13;
			// 
			// showRunningTimerCheckEdit
			// 
			this.showRunningTimerCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ShowRunningTimerOnStatusBar", true));
			this.showRunningTimerCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.showRunningTimerCheckEdit.Location = new System.Drawing.Point(0, 296);
			this.showRunningTimerCheckEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.showRunningTimerCheckEdit.Name = "ShowRunningTimerOnStatusBar";
			this.showRunningTimerCheckEdit.Properties.Caption = "Show running (test) timer on status bar";
			this.showRunningTimerCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.showRunningTimerCheckEdit.TabIndex = 14;
			// 
			// consumeEnterKeyEventsCheckEdit
			// 
			this.consumeEnterKeyEventsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ConsumeEventsWithEnterKey", true));
			this.consumeEnterKeyEventsCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.consumeEnterKeyEventsCheckEdit.Location = new System.Drawing.Point(0, 209);
			this.consumeEnterKeyEventsCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.consumeEnterKeyEventsCheckEdit.Name = "ConsumeEventsWithEnterKey";
			this.consumeEnterKeyEventsCheckEdit.Properties.Caption = "Events triggered by the Enter key should be consumed";
			this.consumeEnterKeyEventsCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.consumeEnterKeyEventsCheckEdit.TabIndex = 11;
			// 
			// playAudioFeedbackCheckEdit
			// 
			this.playAudioFeedbackCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "PlayAudioFeedback", true));
			this.playAudioFeedbackCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.playAudioFeedbackCheckEdit.Location = new System.Drawing.Point(0, 228);
			this.playAudioFeedbackCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.playAudioFeedbackCheckEdit.Name = "PlayAudioFeedback";
			this.playAudioFeedbackCheckEdit.Properties.Caption = "Play audio feedback";
			this.playAudioFeedbackCheckEdit.Size = new System.Drawing.Size(360, 19);
			this.playAudioFeedbackCheckEdit.TabIndex = 12;
			// 
			// ElementSelectorModIndOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.showRunningTimerCheckEdit);
			this.Controls.Add(this.clearDirectoryPanel);
			this.Controls.Add(this.playAudioFeedbackCheckEdit);
			this.Controls.Add(this.consumeEnterKeyEventsCheckEdit);
			this.Controls.Add(this.clearTestNameCheckEdit);
			this.Controls.Add(this.clearScriptCheckEdit);
			this.Controls.Add(this.clearMethodCheckEdit);
			this.Controls.Add(this.clearCalibrationDataCheckEdit);
			this.Controls.Add(this.clearLoadDataCheckEdit);
			this.Controls.Add(this.openNonMtsAsUntitledCheckEdit);
			this.Controls.Add(this.showGroupsCheckEdit);
			this.Controls.Add(this.hideTestFilesCheckEdit);
			this.Controls.Add(this.displayFilenameCheckEdit);
			this.Controls.Add(this.placeDirectoriesFirstCheckEdit);
			this.Controls.Add(this.sortElementsDescendingCheckEdit);
			this.Name = "ElementSelectorModIndOptSheet";
			this.Size = new System.Drawing.Size(360, 371);
			this.Text = "Element Selector";
			this.Load += new System.EventHandler(this.ElementSelectorModIndOptSheet_Load);
			((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
			((System.ComponentModel.ISupportInitialize)this.sortElementsDescendingCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.placeDirectoriesFirstCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.displayFilenameCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.showGroupsCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.openNonMtsAsUntitledCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearLoadDataCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearCalibrationDataCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearMethodCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearScriptCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearTestNameCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryPathLookUpEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearSubdirectoriesPathLookUpEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.hideTestFilesCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.clearDirectoryPanel).EndInit();
			this.clearDirectoryPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.showRunningTimerCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.consumeEnterKeyEventsCheckEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.playAudioFeedbackCheckEdit.Properties).EndInit();
			this.ResumeLayout(false);

		}
	}
}
