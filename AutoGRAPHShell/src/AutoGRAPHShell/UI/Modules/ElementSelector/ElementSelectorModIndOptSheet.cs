/*
 * Presents option check boxes and two lookup editors, each bound through a data binding to a
 * shared source, for choosing element selection settings. The parameterless constructor builds
 * every control. The element-type constructor then hides the controls that do not apply to that
 * type. On Load the lookup editors receive their item lists. A shared CheckedChanged handler
 * enables the file controls only while manual scheme and automatic naming are both off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Modules.ElementSelector;





namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	/// <summary>
	/// Диалоговое окно настройки параметров индентера
	/// </summary>
	public class ElementSelectorModIndOptSheet : ModuleControl, IWebLookups
	{
		private System.ComponentModel.IContainer components = null;
		private CheckEdit commonOption1CheckBox;
		private CheckEdit commonOption2CheckBox;
		private CheckEdit schemeImagesCheckBox;
		private CheckEdit fullSchemeCheckBox;
		private CheckEdit twoDimensionalSchemeCheckBox;
		private CheckEdit threeDimensionalSchemeCheckBox;
		private CheckEdit animationSchemeCheckBox;
		private CheckEdit sequenceSchemeCheckBox;
		private CheckEdit precizeManualSchemeCheckBox;
		private CheckEdit autonameFileCheckBox;
		private CheckEdit hideFilesCheckBox;
		private LookUpEdit hideFilesComboBox;
		private LabelControl sortFilesLabel;
		private LookUpEdit sortFilesComboBox;
		private CheckEdit useCrossheadsCheckBox;
		private PanelControl filesPanel;
		private CheckEdit indenterPropsCheckBox;
		private CheckEdit indenterOption1CheckBox;
		private CheckEdit indenterOption2CheckBox;

		#region Конструкторы
		/// <summary>
		/// Конструктор
		/// </summary>
		public ElementSelectorModIndOptSheet()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="elementType">Тип выбираемого элемента</param>
		public ElementSelectorModIndOptSheet(ElementType elementType) : this()
		{
			// Crosshead hides the crosshead box and both indenter option boxes. Indenter hides the
			// scheme, file and properties controls. Any other type leaves every control visible.
			if (elementType == ElementType.Crosshead)
			{
				useCrossheadsCheckBox.Visible = indenterOption1CheckBox.Visible = indenterOption2CheckBox.Visible = false;
			}
			else if (elementType == ElementType.Indenter)
			{
				schemeImagesCheckBox.Visible =
				fullSchemeCheckBox.Visible =
				twoDimensionalSchemeCheckBox.Visible =
				threeDimensionalSchemeCheckBox.Visible =
				animationSchemeCheckBox.Visible =
				sequenceSchemeCheckBox.Visible =
				precizeManualSchemeCheckBox.Visible =
				autonameFileCheckBox.Visible =
				hideFilesCheckBox.Visible =
				hideFilesComboBox.Visible =
				sortFilesLabel.Visible =
				sortFilesComboBox.Visible =
				indenterPropsCheckBox.Visible =
					false;
			}
		}
		#endregion
		/// <summary>
		/// Обработчик события подключения к форме
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ElementSelectorModIndOptSheet_Load(object sender, EventArgs e)
		{
			hideFilesComboBox.Properties.DataSource = hideFilesComboBoxItems;
			// Setting the row count to the item count lets the popup show every item without
			// scrolling: five rows for the hide-files list and two for the sort list.
			hideFilesComboBox.Properties.DropDownRows = hideFilesComboBoxItems.Length;
			sortFilesComboBox.Properties.DataSource = sortFilesComboBoxItems;
			sortFilesComboBox.Properties.DropDownRows = sortFilesComboBoxItems.Length;
		}
		/// <summary>
		/// The ids 1 to 5 are what the hide-files lookup writes to its bound value, so renumbering
		/// them changes the stored setting.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] hideFilesComboBoxItems = new LookUpEditItem[] 
		{
			new LookUpEditItem(1, ".svg Первыми"),
			new LookUpEditItem(2, ".avi (без .svg)"),
			new LookUpEditItem(3, ".wmv (без .svg)"),
			new LookUpEditItem(4, "Любых (без .svg)"),
			new LookUpEditItem(5, "Не показывать"),
		};
		/// <summary>
		/// The sort items carry Sort enum values rather than integers.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] sortFilesComboBoxItems = new LookUpEditItem[]
		{
			new LookUpEditItem(Sort.Name, "Обычно"),
			new LookUpEditItem(Sort.Time, "По времени"),
		};
		/// <summary>
		/// Обработчик события изменения значения флага CheckBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			// Example: with manual scheme checked, automatic naming is disabled and the whole file
			// group is disabled. With manual scheme off and automatic naming on, the group is
			// still disabled. With both off, the group is enabled, but the hide-files list also
			// needs its own box checked.
			autonameFileCheckBox.Enabled = !precizeManualSchemeCheckBox.Checked;
			var dec = !precizeManualSchemeCheckBox.Checked && !autonameFileCheckBox.Checked;
			hideFilesCheckBox.Enabled = dec;
			hideFilesComboBox.Enabled = dec && hideFilesCheckBox.Checked;
			sortFilesLabel.Enabled = dec;
			sortFilesComboBox.Enabled = dec;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base call runs even when disposing is false, so base cleanup always happens.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The top-docked controls are added in reverse of their on-screen order because docking
		/// lays out the last-added control first.
		/// </summary>
		private void InitializeComponent()
		{
			commonOption1CheckBox = new CheckEdit();
			commonOption2CheckBox = new CheckEdit();
			schemeImagesCheckBox = new CheckEdit();
			fullSchemeCheckBox = new CheckEdit();
			twoDimensionalSchemeCheckBox = new CheckEdit();
			threeDimensionalSchemeCheckBox = new CheckEdit();
			animationSchemeCheckBox = new CheckEdit();
			sequenceSchemeCheckBox = new CheckEdit();
			precizeManualSchemeCheckBox = new CheckEdit();
			autonameFileCheckBox = new CheckEdit();
			hideFilesCheckBox = new CheckEdit();
			hideFilesComboBox = new LookUpEdit();
			sortFilesLabel = new LabelControl();
			sortFilesComboBox = new LookUpEdit();
			useCrossheadsCheckBox = new CheckEdit();
			filesPanel = new PanelControl();
			indenterPropsCheckBox = new CheckEdit();
			indenterOption1CheckBox = new CheckEdit();
			indenterOption2CheckBox = new CheckEdit();
			((System.ComponentModel.ISupportInitialize)bs).BeginInit();
			((System.ComponentModel.ISupportInitialize)commonOption1CheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)commonOption2CheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)schemeImagesCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)fullSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)twoDimensionalSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)threeDimensionalSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)animationSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)sequenceSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)precizeManualSchemeCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)autonameFileCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)hideFilesCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)hideFilesComboBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)sortFilesComboBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)useCrossheadsCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)filesPanel).BeginInit();
			filesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)indenterPropsCheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)indenterOption1CheckBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)indenterOption2CheckBox.Properties).BeginInit();
			SuspendLayout();
			// 
			// commonOption1CheckBox
			// 
			commonOption1CheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 63382), true));
			commonOption1CheckBox.Dock = DockStyle.Top;
			commonOption1CheckBox.Location = new Point(0, 0);
			commonOption1CheckBox.Margin = new Padding(0);
			commonOption1CheckBox.Name = StringDecoder.DecodeString("", 61699);
			commonOption1CheckBox.Properties.Caption = StringDecoder.DecodeString("", 57461);
			commonOption1CheckBox.Size = new Size(360, 19);
			commonOption1CheckBox.TabIndex = 0;
			// 
			// commonOption2CheckBox
			// 
			commonOption2CheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 63640), true));
			commonOption2CheckBox.Dock = DockStyle.Top;
			commonOption2CheckBox.Location = new Point(0, 19);
			commonOption2CheckBox.Margin = new Padding(0);
			commonOption2CheckBox.Name = StringDecoder.DecodeString("", 61537);
			commonOption2CheckBox.Properties.Caption = StringDecoder.DecodeString("", 59673);
			commonOption2CheckBox.Size = new Size(360, 19);
			commonOption2CheckBox.TabIndex = 1;
			// 
			// schemeImagesCheckBox
			// 
			schemeImagesCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 58498), true));
			schemeImagesCheckBox.Dock = DockStyle.Top;
			schemeImagesCheckBox.Location = new Point(0, 38);
			schemeImagesCheckBox.Margin = new Padding(0);
			schemeImagesCheckBox.Name = StringDecoder.DecodeString("", 58498);
			schemeImagesCheckBox.Properties.Caption = StringDecoder.DecodeString("", 58374);
			schemeImagesCheckBox.Size = new Size(360, 19);
			schemeImagesCheckBox.TabIndex = 2;
			// 
			// fullSchemeCheckBox
			// 
			fullSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 58354), true));
			fullSchemeCheckBox.Dock = DockStyle.Top;
			fullSchemeCheckBox.Location = new Point(0, 76);
			fullSchemeCheckBox.Margin = new Padding(0);
			fullSchemeCheckBox.Name = StringDecoder.DecodeString("", 61588);
			fullSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 57714);
			fullSchemeCheckBox.Size = new Size(360, 19);
			fullSchemeCheckBox.TabIndex = 4;
			// 
			// twoDimensionalSchemeCheckBox
			// 
			twoDimensionalSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 62631), true));
			twoDimensionalSchemeCheckBox.Dock = DockStyle.Top;
			twoDimensionalSchemeCheckBox.Location = new Point(0, 95);
			twoDimensionalSchemeCheckBox.Margin = new Padding(0);
			twoDimensionalSchemeCheckBox.Name = StringDecoder.DecodeString("", 58741);
			twoDimensionalSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 63611);
			twoDimensionalSchemeCheckBox.Size = new Size(360, 19);
			twoDimensionalSchemeCheckBox.TabIndex = 5;
			// 
			// threeDimensionalSchemeCheckBox
			// 
			threeDimensionalSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 57371), true));
			threeDimensionalSchemeCheckBox.Dock = DockStyle.Top;
			threeDimensionalSchemeCheckBox.Location = new Point(0, 114);
			threeDimensionalSchemeCheckBox.Margin = new Padding(0);
			threeDimensionalSchemeCheckBox.Name = StringDecoder.DecodeString("", 61239);
			threeDimensionalSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 62917);
			threeDimensionalSchemeCheckBox.Size = new Size(360, 19);
			threeDimensionalSchemeCheckBox.TabIndex = 6;
			// 
			// animationSchemeCheckBox
			// 
			animationSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 57496), true));
			animationSchemeCheckBox.Dock = DockStyle.Top;
			animationSchemeCheckBox.Location = new Point(0, 133);
			animationSchemeCheckBox.Margin = new Padding(0);
			animationSchemeCheckBox.Name = StringDecoder.DecodeString("", 61669);
			animationSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 62725);
			animationSchemeCheckBox.Size = new Size(360, 19);
			animationSchemeCheckBox.TabIndex = 7;
			// 
			// sequenceSchemeCheckBox
			// 
			sequenceSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 63537), true));
			sequenceSchemeCheckBox.Dock = DockStyle.Top;
			sequenceSchemeCheckBox.Location = new Point(0, 152);
			sequenceSchemeCheckBox.Margin = new Padding(0);
			sequenceSchemeCheckBox.Name = StringDecoder.DecodeString("", 63603);
			sequenceSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 63682);
			sequenceSchemeCheckBox.Size = new Size(360, 19);
			sequenceSchemeCheckBox.TabIndex = 8;
			// 
			// precizeManualSchemeCheckBox
			// 
			precizeManualSchemeCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 63249), true));
			precizeManualSchemeCheckBox.Dock = DockStyle.Top;
			precizeManualSchemeCheckBox.Location = new Point(0, 171);
			precizeManualSchemeCheckBox.Margin = new Padding(0);
			precizeManualSchemeCheckBox.Name = StringDecoder.DecodeString("", 60456);
			precizeManualSchemeCheckBox.Properties.Caption = StringDecoder.DecodeString("", 62477);
			precizeManualSchemeCheckBox.Size = new Size(360, 19);
			precizeManualSchemeCheckBox.TabIndex = 9;
			precizeManualSchemeCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			// 
			// autonameFileCheckBox
			// 
			autonameFileCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 59648), true));
			autonameFileCheckBox.Dock = DockStyle.Top;
			autonameFileCheckBox.Location = new Point(0, 190);
			autonameFileCheckBox.Margin = new Padding(0);
			autonameFileCheckBox.Name = StringDecoder.DecodeString("", 61571);
			autonameFileCheckBox.Properties.Caption = StringDecoder.DecodeString("", 61318);
			autonameFileCheckBox.Size = new Size(360, 19);
			autonameFileCheckBox.TabIndex = 10;
			autonameFileCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			// 
			// hideFilesCheckBox
			// 
			hideFilesCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 58053), true));
			hideFilesCheckBox.Location = new Point(0, 3);
			hideFilesCheckBox.Margin = new Padding(0);
			hideFilesCheckBox.Name = StringDecoder.DecodeString("", 61890);
			hideFilesCheckBox.Properties.Caption = StringDecoder.DecodeString("", 61630);
			hideFilesCheckBox.Size = new Size(185, 19);
			hideFilesCheckBox.TabIndex = 0;
			hideFilesCheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			// 
			// hideFilesComboBox
			// 
			hideFilesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			hideFilesComboBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 62031), true));
			hideFilesComboBox.Enabled = false;
			hideFilesComboBox.Location = new Point(193, 2);
			hideFilesComboBox.Margin = new Padding(0);
			hideFilesComboBox.Name = StringDecoder.DecodeString("", 63685);
			hideFilesComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			hideFilesComboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 59050), StringDecoder.DecodeString("", 62775)) });
			hideFilesComboBox.Properties.DisplayMember = StringDecoder.DecodeString("", 59050);
			hideFilesComboBox.Properties.NullText = "";
			hideFilesComboBox.Properties.PopupFormMinSize = new Size(20, 0);
			hideFilesComboBox.Properties.ShowFooter = false;
			hideFilesComboBox.Properties.ShowHeader = false;
			hideFilesComboBox.Properties.ValueMember = StringDecoder.DecodeString("", 61430);
			hideFilesComboBox.Size = new Size(165, 20);
			hideFilesComboBox.TabIndex = 1;
			// 
			// sortFilesLabel
			// 
			sortFilesLabel.AutoSizeMode = LabelAutoSizeMode.None;
			sortFilesLabel.Location = new Point(0, 25);
			sortFilesLabel.Margin = new Padding(0);
			sortFilesLabel.Name = StringDecoder.DecodeString("", 63580);
			sortFilesLabel.Size = new Size(185, 20);
			sortFilesLabel.TabIndex = 2;
			sortFilesLabel.Text = StringDecoder.DecodeString("", 62018);
			// 
			// sortFilesComboBox
			// 
			sortFilesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			sortFilesComboBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 62779), true));
			sortFilesComboBox.Location = new Point(193, 25);
			sortFilesComboBox.Margin = new Padding(0);
			sortFilesComboBox.Name = StringDecoder.DecodeString("", 61680);
			sortFilesComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			sortFilesComboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 59050), StringDecoder.DecodeString("", 62092)) });
			sortFilesComboBox.Properties.DisplayMember = StringDecoder.DecodeString("", 59050);
			sortFilesComboBox.Properties.NullText = "";
			sortFilesComboBox.Properties.PopupFormMinSize = new Size(20, 0);
			sortFilesComboBox.Properties.ShowFooter = false;
			sortFilesComboBox.Properties.ShowHeader = false;
			sortFilesComboBox.Properties.ValueMember = StringDecoder.DecodeString("", 61430);
			sortFilesComboBox.Size = new Size(165, 20);
			sortFilesComboBox.TabIndex = 3;
			// 
			// useCrossheadsCheckBox
			// 
			useCrossheadsCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 58005), true));
			useCrossheadsCheckBox.Dock = DockStyle.Top;
			useCrossheadsCheckBox.Location = new Point(0, 57);
			useCrossheadsCheckBox.Name = StringDecoder.DecodeString("", 63305);
			useCrossheadsCheckBox.Properties.Caption = StringDecoder.DecodeString("", 59825);
			useCrossheadsCheckBox.Size = new Size(360, 19);
			useCrossheadsCheckBox.TabIndex = 3;
			// 
			// filesPanel
			// 
			filesPanel.BorderStyle = BorderStyles.NoBorder;
			filesPanel.Controls.Add(sortFilesComboBox);
			filesPanel.Controls.Add(sortFilesLabel);
			filesPanel.Controls.Add(hideFilesComboBox);
			filesPanel.Controls.Add(hideFilesCheckBox);
			filesPanel.Dock = DockStyle.Top;
			filesPanel.Location = new Point(0, 247);
			filesPanel.Margin = new Padding(0);
			filesPanel.Name = StringDecoder.DecodeString("", 57387);
			filesPanel.Size = new Size(360, 49);
			filesPanel.TabIndex = 13;
			// 
			// indenterPropsCheckBox
			// 
			indenterPropsCheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 59364), true));
			indenterPropsCheckBox.Dock = DockStyle.Top;
			indenterPropsCheckBox.Location = new Point(0, 296);
			indenterPropsCheckBox.Margin = new Padding(0, 4, 0, 0);
			indenterPropsCheckBox.Name = StringDecoder.DecodeString("", 63481);
			indenterPropsCheckBox.Properties.Caption = StringDecoder.DecodeString("", 60629);
			indenterPropsCheckBox.Size = new Size(360, 19);
			indenterPropsCheckBox.TabIndex = 14;
			// 
			// indenterOption1CheckBox
			// 
			indenterOption1CheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 62944), true));
			indenterOption1CheckBox.Dock = DockStyle.Top;
			indenterOption1CheckBox.Location = new Point(0, 209);
			indenterOption1CheckBox.Margin = new Padding(0);
			indenterOption1CheckBox.Name = StringDecoder.DecodeString("", 60591);
			indenterOption1CheckBox.Properties.Caption = StringDecoder.DecodeString("", 60655);
			indenterOption1CheckBox.Size = new Size(360, 19);
			indenterOption1CheckBox.TabIndex = 11;
			// 
			// indenterOption2CheckBox
			// 
			indenterOption2CheckBox.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 63221), bs, StringDecoder.DecodeString("", 58992), true));
			indenterOption2CheckBox.Dock = DockStyle.Top;
			indenterOption2CheckBox.Location = new Point(0, 228);
			indenterOption2CheckBox.Margin = new Padding(0);
			indenterOption2CheckBox.Name = StringDecoder.DecodeString("", 58785);
			indenterOption2CheckBox.Properties.Caption = StringDecoder.DecodeString("", 59465);
			indenterOption2CheckBox.Size = new Size(360, 19);
			indenterOption2CheckBox.TabIndex = 12;
			// 
			// ElementSelectorModIndOptSheet
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			Controls.Add(indenterPropsCheckBox);
			Controls.Add(filesPanel);
			Controls.Add(indenterOption2CheckBox);
			Controls.Add(indenterOption1CheckBox);
			Controls.Add(autonameFileCheckBox);
			Controls.Add(precizeManualSchemeCheckBox);
			Controls.Add(sequenceSchemeCheckBox);
			Controls.Add(animationSchemeCheckBox);
			Controls.Add(threeDimensionalSchemeCheckBox);
			Controls.Add(twoDimensionalSchemeCheckBox);
			Controls.Add(fullSchemeCheckBox);
			Controls.Add(useCrossheadsCheckBox);
			Controls.Add(schemeImagesCheckBox);
			Controls.Add(commonOption2CheckBox);
			Controls.Add(commonOption1CheckBox);
			Name = StringDecoder.DecodeString("", 60616);
			Size = new Size(360, 371);
			Text = StringDecoder.DecodeString("", 61941);
			Load += new EventHandler(ElementSelectorModIndOptSheet_Load);
			((System.ComponentModel.ISupportInitialize)bs).EndInit();
			((System.ComponentModel.ISupportInitialize)commonOption1CheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)commonOption2CheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)schemeImagesCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)fullSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)twoDimensionalSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)threeDimensionalSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)animationSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)sequenceSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)precizeManualSchemeCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)autonameFileCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)hideFilesCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)hideFilesComboBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)sortFilesComboBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)useCrossheadsCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)filesPanel).EndInit();
			filesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)indenterPropsCheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)indenterOption1CheckBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)indenterOption2CheckBox.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
