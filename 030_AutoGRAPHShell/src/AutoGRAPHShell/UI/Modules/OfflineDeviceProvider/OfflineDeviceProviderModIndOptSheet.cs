/*
 * Builds an options sheet where three radio-style check edits choose a deleting mode, and three
 * other check edits have their ReadOnly state bound to fields of the bs source. The
 * GetControlSettings event copies the mode from a ModIndSettings object into the radios, and
 * SetControlSettings writes the checked radio back. Both handlers are attached at the end of
 * InitializeComponent, so they take effect only after construction.
 */
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
  public class OfflineDeviceProviderModIndOptSheet: ModuleControl
	{
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private CheckEdit checkEdit1;
    private CheckEdit checkEdit2;
    private CheckEdit checkEdit3;
    private LabelControl headerLabel;
    private CheckEdit checkEdit3IsDeletedFalse;
    private CheckEdit checkEdit3IsDeleted;
    private CheckEdit checkEdit3IsDeletedAll;

    public OfflineDeviceProviderModIndOptSheet()
		{
			this.InitializeComponent();
		}

    /// <summary>
    /// The radios are tested in the order IsDeleted, IsDeletedFalse, All. If none is checked,
    /// deletingMode keeps its earlier value. A settings object of any other type is ignored.
    /// </summary>
    private void controlSettings_SetControlSettings(object sender, ControlSettingsEventArgs args)
    {
      if (!(args.SettingsObject is ModIndSettings modIndSettings))
        return;
      if (checkEdit3IsDeleted.Checked)
      {
        modIndSettings.deletingMode = DeletingMode.IsDeleted;
      }
      else
      {
        if (checkEdit3IsDeletedFalse.Checked)
        {
          modIndSettings.deletingMode = DeletingMode.IsDeletedFalse;
        }
        else
        {
          if (checkEdit3IsDeletedAll.Checked)
          {
            modIndSettings.deletingMode = DeletingMode.All;
          }
        }
      }
    }

    private void controlSettings_GetControlSettings(object sender, ControlSettingsEventArgs args)
    {
      ModIndSettings modIndSettings = args.SettingsObject as ModIndSettings;

      if (modIndSettings == null)
      {
        return;
      }
      // A mode outside these three cases leaves every radio unchanged.
      switch (modIndSettings.deletingMode)
      {
        case DeletingMode.IsDeleted:
          checkEdit3IsDeleted.Checked = true;
          break;
        case DeletingMode.IsDeletedFalse:
          checkEdit3IsDeletedFalse.Checked = true;
          break;
        case DeletingMode.All:
          checkEdit3IsDeletedAll.Checked = true;
          break;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
		{
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.headerLabel = new LabelControl();
      this.checkEdit2 = new CheckEdit();
      this.checkEdit1 = new CheckEdit();
      this.checkEdit3 = new CheckEdit();
      this.checkEdit3IsDeleted = new CheckEdit();
      this.checkEdit3IsDeletedFalse = new CheckEdit();
      this.checkEdit3IsDeletedAll = new CheckEdit();
      ((ISupportInitialize) this.bs).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.checkEdit3IsDeletedAll.Properties.BeginInit();
      this.checkEdit3IsDeletedFalse.Properties.BeginInit();
      this.checkEdit3IsDeleted.Properties.BeginInit();
      this.checkEdit3.Properties.BeginInit();
      this.checkEdit2.Properties.BeginInit();
      this.checkEdit1.Properties.BeginInit();
      this.SuspendLayout();
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel1.Controls.Add(this.checkEdit3IsDeletedAll, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.checkEdit3IsDeletedFalse, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.checkEdit3IsDeleted, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.headerLabel, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.checkEdit3, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.checkEdit2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.checkEdit1, 0, 0);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 7;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel1.Size = new Size(300, 175);
      this.tableLayoutPanel1.TabIndex = 0;
      this.headerLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      this.headerLabel.Dock = DockStyle.Top;
      this.headerLabel.Location = new Point(0, 76);
      this.headerLabel.Margin = new Padding(0);
      this.headerLabel.Name = "headerLabel";
      this.headerLabel.Size = new Size(300, 20);
      this.headerLabel.TabIndex = 3;
      this.headerLabel.Text = "Режим удаления";
      this.checkEdit2.DataBindings.Add(new Binding("ReadOnly", this.bs, "frozenTerminated", true));
      this.checkEdit2.Dock = DockStyle.Top;
      this.checkEdit2.Location = new Point(0, 24);
      this.checkEdit2.Margin = new Padding(0);
      this.checkEdit2.Name = "checkEdit2";
      this.checkEdit2.Properties.Caption = "Запретить сохранение изменений";
      this.checkEdit2.Size = new Size(300, 19);
      this.checkEdit2.TabIndex = 1;
      this.checkEdit1.DataBindings.Add(new Binding("ReadOnly", this.bs, "collectionTerminated", true));
      this.checkEdit1.Dock = DockStyle.Top;
      this.checkEdit1.Location = new Point(0, 0);
      this.checkEdit1.Margin = new Padding(0);
      this.checkEdit1.Name = "checkEdit1";
      this.checkEdit1.Properties.Caption = "Запретить добавление записей";
      this.checkEdit1.Size = new Size(300, 19);
      this.checkEdit1.TabIndex = 0;
      this.checkEdit3.DataBindings.Add(new Binding("ReadOnly", this.bs, "procellDeleted", true));
      this.checkEdit3.Dock = DockStyle.Top;
      this.checkEdit3.Location = new Point(0, 48);
      this.checkEdit3.Margin = new Padding(0);
      this.checkEdit3.Name = "checkEdit3";
      this.checkEdit3.Properties.Caption = "Запретить удаление записей";
      this.checkEdit3.Size = new Size(300, 19);
      this.checkEdit3.TabIndex = 2;
      this.checkEdit3IsDeleted.Dock = DockStyle.Top;
      this.checkEdit3IsDeleted.Location = new Point(12, 100);
      this.checkEdit3IsDeleted.Margin = new Padding(12, 0, 0, 0);
      this.checkEdit3IsDeleted.Name = "_isDeletedTrue";
      this.checkEdit3IsDeleted.Properties.Caption = "Отображать только удаленные данные";
      this.checkEdit3IsDeleted.Properties.CheckStyle = CheckStyles.Radio;
      this.checkEdit3IsDeleted.Properties.RadioGroupIndex = 0;
      this.checkEdit3IsDeleted.Size = new Size(288, 19);
      this.checkEdit3IsDeleted.TabIndex = 4;
      this.checkEdit3IsDeleted.TabStop = false;
      this.checkEdit3IsDeletedFalse.Dock = DockStyle.Top;
      this.checkEdit3IsDeletedFalse.Location = new Point(12, 124);
      this.checkEdit3IsDeletedFalse.Margin = new Padding(12, 0, 0, 0);
      this.checkEdit3IsDeletedFalse.Name = "_checkEdit3IsDeletedFalse";
      this.checkEdit3IsDeletedFalse.Properties.Caption = "Отображать только не удаленные данные";
      this.checkEdit3IsDeletedFalse.Properties.CheckStyle = CheckStyles.Radio;
      this.checkEdit3IsDeletedFalse.Properties.RadioGroupIndex = 0;
      this.checkEdit3IsDeletedFalse.Size = new Size(288, 19);
      this.checkEdit3IsDeletedFalse.TabIndex = 5;
      this.checkEdit3IsDeletedFalse.TabStop = false;
      this.checkEdit3IsDeletedAll.Dock = DockStyle.Top;
      this.checkEdit3IsDeletedAll.Location = new Point(12, 148);
      this.checkEdit3IsDeletedAll.Margin = new Padding(12, 0, 0, 0);
      this.checkEdit3IsDeletedAll.Name = "_isDeletedAll";
      this.checkEdit3IsDeletedAll.Properties.Caption = "Отображать все данные";
      this.checkEdit3IsDeletedAll.Properties.CheckStyle = CheckStyles.Radio;
      this.checkEdit3IsDeletedAll.Properties.RadioGroupIndex = 0;
      this.checkEdit3IsDeletedAll.Size = new Size(288, 19);
      this.checkEdit3IsDeletedAll.TabIndex = 6;
      this.checkEdit3IsDeletedAll.TabStop = false;
      ((ISupportInitialize) this.bs).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.checkEdit3IsDeletedAll.Properties.EndInit();
      this.checkEdit3IsDeletedFalse.Properties.EndInit();
      this.checkEdit3IsDeleted.Properties.EndInit();
      this.checkEdit3.Properties.EndInit();
      this.checkEdit2.Properties.EndInit();
      this.checkEdit1.Properties.EndInit();
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "OfflineDeviceProviderModIndOptSheet";
      this.Size = new Size(300, 175);
      this.Text = "Индивидуальные параметры";
      this.ResumeLayout(false);
      this.SetControlSettings += new ControlSettingsEventHandler(this.controlSettings_SetControlSettings);
      this.GetControlSettings += new ControlSettingsEventHandler(this.controlSettings_GetControlSettings);
    }
	}
}
