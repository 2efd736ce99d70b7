/*
 * A dialog that lets the user check object types on one of three tabs and pick a conversion level
 * and a numeric value, then hands the choice back through its fields. The caller sets
 * AutoGraphShell and may preset SavedLevelIndex and SpinValue. FormLoad fills the tab lists from
 * palette items and restores those presets. The Create button writes SelectedMapIndices, NewMode,
 * SavedLevelIndex and SpinValue and then closes the form. The Close button closes the form without
 * touching any field.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace JallaDex.UI
{
	public partial class FormObjectsMapConvertToGf : XtraForm
	{
		/// <summary>
		/// Must be set before the form loads, since FormLoad reads the palette items through it.
		/// </summary>
		internal IAutoGRAPHShell AutoGraphShell;

		/// <summary>
		/// Stays null until Create is pressed, then holds the checked types of whichever tab was
		/// selected.
		/// </summary>
		internal int[] SelectedMapIndices;

		internal ParamNewMode NewMode;

		/// <summary>
		/// FormLoad adds these entries to comboBoxLevel in array order.
		/// </summary>
		[Translatable]
		public string[] arrayConvertLevelMap = new string[11]
		{
			"GG",
			"ED50_ED87",
			"ED50_ITRS_89",
			"ITRS_89",
			"ITRS_96",
			"ITRS_2000",
			"ITRS_2005",
			"ITRS_2008",
			"ITRS_2014",
			"ITRS_2007",
			"ED50_ITRS_2008"
		};

		/// <summary>
		/// Pushed into the spin edit on load, replacing the designer's 100000, and read back on
		/// Create.
		/// </summary>
		internal int SpinValue = 30;

		/// <summary>
		/// Round-trips with comboBoxLevel through a fixed offset of one, so a value saved on Create
		/// reselects the same entry when the form is shown again.
		/// </summary>
		internal int SavedLevelIndex = -1;

		private IContainer components;

		private CheckedListBoxControl checkedListBoxMaps;

		private SplitContainerControl splitContainerControl;

		private SimpleButton buttonCreate;

		private SimpleButton buttonClose;

		private XtraTabControl tabControl;

		private XtraTabPage tabPageFolders;

		private CheckedListBoxControl checkedListBoxFolders;

		private XtraTabPage tabPageMaps;

		private ComboBoxEdit comboBoxLevel;

		private XtraTabPage tabPageAuto;

		private CheckedListBoxControl checkedListBoxAuto;

		private SpinEdit spinEditLevel;

		private LabelControl labelLevel;

		public FormObjectsMapConvertToGf() => InitializeComponent();

		private void FormLoad(object sender, EventArgs e)
		{
			spinEditLevel.Value = SpinValue;
			// The spin edit and its label only apply to the automatic tab;
			// TabControlSelectedPageChanged is expected to keep this in step after load.
			bool enabled = tabControl.SelectedTabPage == tabPageAuto;
			((Control)spinEditLevel).Enabled = enabled;
			((Control)labelLevel).Enabled = enabled;
			// Polygon items go to the maps tab, polyline items to the folders tab and point items
			// to the automatic tab.
			CheckedListBoxItem[] items = VectorMapControl.GetPolygonPaletteItems(AutoGraphShell);
			checkedListBoxMaps.Items.AddRange(items);
			items = VectorMapControl.GetPolylinePaletteItems(AutoGraphShell);
			checkedListBoxFolders.Items.AddRange(items);
			items = VectorMapControl.GetPointPaletteItems(AutoGraphShell);
			checkedListBoxAuto.Items.AddRange(items);
			for (int i = 0; i < arrayConvertLevelMap.Length; i++)
			{
				comboBoxLevel.Properties.Items.Add(arrayConvertLevelMap[i]);
			}
			// The combo has an extra entry before arrayConvertLevelMap's, so SavedLevelIndex is
			// offset by one: the default -1 selects index 0, and a saved 2 selects index 3.
			comboBoxLevel.SelectedIndex = SavedLevelIndex + 1;
		}

		/// <summary>
		/// With no tab matched, SelectedMapIndices and NewMode keep their previous values, but the
		/// level and spin value are still saved.
		/// </summary>
		private void ButtonCreateClick(object sender, EventArgs e)
		{
			// Each tab pairs its own list with its own ParamNewMode.
			if (tabControl.SelectedTabPage == tabPageMaps)
			{
				SelectedMapIndices = VectorMapControl.GetCheckedObjectTypes(checkedListBoxMaps.Items);
				NewMode = ParamNewMode.ParametrsInternetMaps;
			}
			else if (tabControl.SelectedTabPage == tabPageFolders)
			{
				SelectedMapIndices = VectorMapControl.GetCheckedObjectTypes(checkedListBoxFolders.Items);
				NewMode = ParamNewMode.FolderParametrsInternetMaps;
			}
			else if (tabControl.SelectedTabPage == tabPageAuto)
			{
				SelectedMapIndices = VectorMapControl.GetCheckedObjectTypes(checkedListBoxAuto.Items);
				NewMode = ParamNewMode.AutoCreateParametr;
			}
			// Stores the inverse of the load offset, so reopening the form restores the same combo
			// entry; selecting index 0 saves -1.
			SavedLevelIndex = comboBoxLevel.SelectedIndex - 1;
			// The spin edit is limited to 1..100000 with an integer mask, so the conversion cannot
			// overflow.
			SpinValue = Convert.ToInt32(spinEditLevel.Value);
			((Form)this).Close();
		}

		/// <summary>
		/// Leaves every result field as it was, so the caller reads either the presets or the
		/// values from an earlier Create.
		/// </summary>
		private void ButtonCloseClick(object sender, EventArgs e)
		{
			((Form)this).Close();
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
		/// The split is vertical with the bottom panel fixed at 37 pixels, holding the buttons, the
		/// level combo and the spin edit, which is limited to 1..100000.
		/// </summary>
		private void InitializeComponent()
		{
			checkedListBoxMaps = new CheckedListBoxControl();
			splitContainerControl = new SplitContainerControl();
			tabControl = new XtraTabControl();
			tabPageMaps = new XtraTabPage();
			tabPageFolders = new XtraTabPage();
			checkedListBoxFolders = new CheckedListBoxControl();
			tabPageAuto = new XtraTabPage();
			checkedListBoxAuto = new CheckedListBoxControl();
			spinEditLevel = new SpinEdit();
			comboBoxLevel = new ComboBoxEdit();
			buttonClose = new SimpleButton();
			buttonCreate = new SimpleButton();
			labelLevel = new LabelControl();
			((ISupportInitialize)checkedListBoxMaps).BeginInit();
			((ISupportInitialize)splitContainerControl).BeginInit();
			((Control)splitContainerControl).SuspendLayout();
			((ISupportInitialize)tabControl).BeginInit();
			((Control)tabControl).SuspendLayout();
			((Control)tabPageMaps).SuspendLayout();
			((Control)tabPageFolders).SuspendLayout();
			((ISupportInitialize)checkedListBoxFolders).BeginInit();
			((Control)tabPageAuto).SuspendLayout();
			((ISupportInitialize)checkedListBoxAuto).BeginInit();
			((ISupportInitialize)spinEditLevel.Properties).BeginInit();
			((ISupportInitialize)comboBoxLevel.Properties).BeginInit();
			SuspendLayout();
			((Control)checkedListBoxMaps).Dock = DockStyle.Fill;
			((Control)checkedListBoxMaps).Location = new Point(0, 0);
			((Control)checkedListBoxMaps).Name = "checkedListBoxControl1";
			((Control)checkedListBoxMaps).Size = new Size(516, 274);
			((Control)checkedListBoxMaps).TabIndex = 0;
			((Control)splitContainerControl).Dock = DockStyle.Fill;
			splitContainerControl.FixedPanel = SplitFixedPanel.Panel2;
			splitContainerControl.Horizontal = false;
			splitContainerControl.IsSplitterFixed = true;
			((Control)splitContainerControl).Location = new Point(0, 0);
			((Control)splitContainerControl).Name = "splitContainerControl1";
			((Control)splitContainerControl.Panel1).Controls.Add((Control)tabControl);
			((Control)splitContainerControl.Panel1).Text = "Panel1";
			((Control)splitContainerControl.Panel2).Controls.Add((Control)labelLevel);
			((Control)splitContainerControl.Panel2).Controls.Add((Control)spinEditLevel);
			((Control)splitContainerControl.Panel2).Controls.Add((Control)comboBoxLevel);
			((Control)splitContainerControl.Panel2).Controls.Add((Control)buttonClose);
			((Control)splitContainerControl.Panel2).Controls.Add((Control)buttonCreate);
			((Control)splitContainerControl.Panel2).Text = "Панель2";
			((Control)splitContainerControl).Size = new Size(522, 344);
			splitContainerControl.SplitterPosition = 37;
			((Control)splitContainerControl).TabIndex = 1;
			((Control)tabControl).Dock = DockStyle.Fill;
			((Control)tabControl).Location = new Point(0, 0);
			((Control)tabControl).Name = "xtraTabControl1";
			tabControl.SelectedTabPage = tabPageMaps;
			((Control)tabControl).Size = new Size(522, 302);
			((Control)tabControl).TabIndex = 1;
			tabControl.TabPages.AddRange(new XtraTabPage[3]
			{
				tabPageMaps,
				tabPageFolders,
				tabPageAuto
			});
			tabControl.SelectedPageChanged += TabControlSelectedPageChanged;
			((Control)tabPageMaps).Controls.Add((Control)checkedListBoxMaps);
			((Control)tabPageMaps).Name = "xtraTabPage1";
			tabPageMaps.Size = new Size(516, 274);
			((Control)tabPageMaps).Text = "Выбрать карты";
			((Control)tabPageFolders).Controls.Add((Control)checkedListBoxFolders);
			((Control)tabPageFolders).Name = "xtraTabPage2";
			tabPageFolders.Size = new Size(516, 274);
			((Control)tabPageFolders).Text = "Выбрать каталоги с картами";
			((Control)checkedListBoxFolders).Dock = DockStyle.Fill;
			((Control)checkedListBoxFolders).Location = new Point(0, 0);
			((Control)checkedListBoxFolders).Name = "checkedListBoxControl2";
			((Control)checkedListBoxFolders).Size = new Size(516, 274);
			((Control)checkedListBoxFolders).TabIndex = 1;
			((Control)tabPageAuto).Controls.Add((Control)checkedListBoxAuto);
			((Control)tabPageAuto).Name = "xtraTabPage3";
			tabPageAuto.Size = new Size(516, 274);
			((Control)tabPageAuto).Text = "Автоматическое создание карт";
			((Control)checkedListBoxAuto).Dock = DockStyle.Fill;
			((Control)checkedListBoxAuto).Location = new Point(0, 0);
			((Control)checkedListBoxAuto).Name = "checkedListBoxControl3";
			((Control)checkedListBoxAuto).Size = new Size(516, 274);
			((Control)checkedListBoxAuto).TabIndex = 0;
			((Control)spinEditLevel).Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			((BaseEdit)spinEditLevel).EditValue = new decimal(new int[4]
			{
				100000,
				0,
				0,
				0
			});
			((Control)spinEditLevel).Location = new Point(435, 3);
			((Control)spinEditLevel).Name = "spinEdit1";
			spinEditLevel.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			spinEditLevel.Properties.Mask.EditMask = "d";
			spinEditLevel.Properties.MaxValue = new decimal(new int[4]
			{
				100000,
				0,
				0,
				0
			});
			spinEditLevel.Properties.MinValue = new decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			((Control)spinEditLevel).Size = new Size(75, 20);
			((Control)spinEditLevel).TabIndex = 3;
			((Control)comboBoxLevel).Location = new Point(174, 3);
			((Control)comboBoxLevel).Name = "comboBoxEdit1";
			comboBoxLevel.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			comboBoxLevel.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			((Control)comboBoxLevel).Size = new Size(112, 20);
			((Control)comboBoxLevel).TabIndex = 2;
			((Control)buttonClose).Location = new Point(93, 1);
			((Control)buttonClose).Name = "simpleButton3";
			((Control)buttonClose).Size = new Size(75, 23);
			((Control)buttonClose).TabIndex = 1;
			((Control)buttonClose).Text = "Закрыть";
			((Control)buttonClose).Click += ButtonCloseClick;
			((Control)buttonCreate).Location = new Point(12, 1);
			((Control)buttonCreate).Name = "simpleButton2";
			((Control)buttonCreate).Size = new Size(75, 23);
			((Control)buttonCreate).TabIndex = 0;
			((Control)buttonCreate).Text = "Создать";
			((Control)buttonCreate).Click += ButtonCreateClick;
			((Control)labelLevel).Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			((Control)labelLevel).Location = new Point(374, 6);
			((Control)labelLevel).Name = "labelControl1";
			((Control)labelLevel).Size = new Size(55, 13);
			((Control)labelLevel).TabIndex = 4;
			((Control)labelLevel).Text = "Конвертировать в растр в, м";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(522, 344);
			((Control)this).Controls.Add((Control)splitContainerControl);
			((Form)this).FormBorderStyle = FormBorderStyle.FixedToolWindow;
			((Control)this).Name = "FormObjectsMapConvertToGf";
			((Form)this).StartPosition = FormStartPosition.CenterScreen;
			((Control)this).Text = "Создание файла параметров выгружаемых объектов";
			((Form)this).Load += FormLoad;
			((ISupportInitialize)checkedListBoxMaps).EndInit();
			((ISupportInitialize)splitContainerControl).EndInit();
			((Control)splitContainerControl).ResumeLayout(false);
			((ISupportInitialize)tabControl).EndInit();
			((Control)tabControl).ResumeLayout(false);
			((Control)tabPageMaps).ResumeLayout(false);
			((Control)tabPageFolders).ResumeLayout(false);
			((ISupportInitialize)checkedListBoxFolders).EndInit();
			((Control)tabPageAuto).ResumeLayout(false);
			((ISupportInitialize)checkedListBoxAuto).EndInit();
			((ISupportInitialize)spinEditLevel.Properties).EndInit();
			((ISupportInitialize)comboBoxLevel.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
