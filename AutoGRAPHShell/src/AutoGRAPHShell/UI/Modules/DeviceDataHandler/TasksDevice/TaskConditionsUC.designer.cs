using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
  partial class TaskConditionsUC
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.TreeListLookUpEdit treeListLookUpEdit1;
    private DevExpress.XtraTreeList.TreeList treeList1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
    private DevExpress.XtraEditors.LabelControl lbl2;
    private DevExpress.XtraEditors.PanelControl pnlMainBorder;
    private DevExpress.XtraEditors.PanelControl pnlTimeBorder;
    private DevExpress.XtraEditors.PanelControl pnlNumericBorder;
    private DevExpress.XtraEditors.PanelControl pnllevelBorder;
    private DevExpress.XtraEditors.CheckEdit chkGFByName;
    private DevExpress.XtraEditors.LabelControl labelControl13;
    private SpinEdit seGFDuration;
    private TreeListLookUpEdit tlgfName;
    private TreeList tlgfName_TreeList;
    private LookUpEdit cmbGFType;
    private CheckEdit chkGFArrival;
    private CheckEdit chkGFIsSwitch;
    private LabelControl labelControl7;
    private LabelControl lbl4;
    private SpinEdit seNU_Duration;
    private CheckEdit cmpNU_GFIsSwitch;
    private LabelControl lbl5;
    private CheckEdit cmbNU_GFIsOn;
    private LabelControl lb_202;
    private SpinEdit tbNumericValue;
    private LookUpEdit cmbNU_op;
    private CheckEdit cmbNU_SesonsorTemper;
    private CheckEdit cmpNU_SensorTemper;
    private CheckEdit cmbNU_SensorIsAlsrmed;
    private CheckEdit cmbNU_SensorTemper;
    private LabelControl labelControl9;
    private TreeListColumn treeListColumn4;
    #region Component Designer generated code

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
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.treeListLookUpEdit1 = new DevExpress.XtraEditors.TreeListLookUpEdit();
      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
      this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.lbl2 = new DevExpress.XtraEditors.LabelControl();
      this.pnllevelBorder = new DevExpress.XtraEditors.PanelControl();
      this.pnlMainBorder = new DevExpress.XtraEditors.PanelControl();
      this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
      this.cmpNU_GFIsSwitch = new DevExpress.XtraEditors.CheckEdit();
      this.cmbNU_GFIsOn = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
      this.seNU_Duration = new DevExpress.XtraEditors.SpinEdit();
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.chkGFArrival = new DevExpress.XtraEditors.CheckEdit();
      this.cmbGFType = new DevExpress.XtraEditors.LookUpEdit();
      this.tlgfName = new DevExpress.XtraEditors.TreeListLookUpEdit();
      this.tlgfName_TreeList = new DevExpress.XtraTreeList.TreeList();
      this.chkGFByName = new DevExpress.XtraEditors.CheckEdit();
      this.chkGFIsSwitch = new DevExpress.XtraEditors.CheckEdit();
      this.pnlTimeBorder = new DevExpress.XtraEditors.PanelControl();
      this.tbNumericValue = new DevExpress.XtraEditors.SpinEdit();
      this.cmbNU_op = new DevExpress.XtraEditors.LookUpEdit();
      this.lb_202 = new DevExpress.XtraEditors.LabelControl();
      this.pnlNumericBorder = new DevExpress.XtraEditors.PanelControl();
      this.cmbNU_SensorTemper = new DevExpress.XtraEditors.CheckEdit();
      this.cmbNU_SesonsorTemper = new DevExpress.XtraEditors.CheckEdit();
      this.lbl4 = new DevExpress.XtraEditors.LabelControl();
      this.seGFDuration = new DevExpress.XtraEditors.SpinEdit();
      this.cmpNU_SensorTemper = new DevExpress.XtraEditors.CheckEdit();
      this.lbl5 = new DevExpress.XtraEditors.LabelControl();
      this.cmbNU_SensorIsAlsrmed = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnllevelBorder)).BeginInit();
      this.pnllevelBorder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlMainBorder)).BeginInit();
      this.pnlMainBorder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmpNU_GFIsSwitch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_GFIsOn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.seNU_Duration.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFArrival.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbGFType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tlgfName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tlgfName_TreeList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFByName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFIsSwitch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlTimeBorder)).BeginInit();
      this.pnlTimeBorder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbNumericValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_op.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlNumericBorder)).BeginInit();
      this.pnlNumericBorder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SensorTemper.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SesonsorTemper.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.seGFDuration.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmpNU_SensorTemper.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SensorIsAlsrmed.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // treeListLookUpEdit1
      // 
      this.treeListLookUpEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeListLookUpEdit1.Location = new System.Drawing.Point(102, 6);
      this.treeListLookUpEdit1.Name = "treeListLookUpEdit1";
      this.treeListLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.treeListLookUpEdit1.Properties.TreeList = this.treeList1;
      this.treeListLookUpEdit1.Size = new System.Drawing.Size(416, 20);
      this.treeListLookUpEdit1.TabIndex = 8;
      this.treeListLookUpEdit1.EditValueChanged += new System.EventHandler(this.treeListLookUpEdit1_EditValueChanged);
      // 
      // treeList1
      // 
      this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn4,
            this.treeListColumn3});
      this.treeList1.Location = new System.Drawing.Point(0, 0);
      this.treeList1.Name = "treeList1";
      this.treeList1.OptionsBehavior.Editable = false;
      this.treeList1.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
      this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
      this.treeList1.OptionsView.ShowHorzLines = false;
      this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
      this.treeList1.OptionsView.ShowIndicator = false;
      this.treeList1.OptionsView.ShowVertLines = false;
      this.treeList1.Size = new System.Drawing.Size(400, 200);
      this.treeList1.TabIndex = 0;
      this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
      // 
      // treeListColumn1
      // 
      this.treeListColumn1.Caption = "Название";
      this.treeListColumn1.FieldName = "Название";
      this.treeListColumn1.Name = "treeListColumn1";
      this.treeListColumn1.Visible = true;
      this.treeListColumn1.VisibleIndex = 0;
      // 
      // treeListColumn2
      // 
      this.treeListColumn2.Caption = "Параметр";
      this.treeListColumn2.FieldName = "Параметр";
      this.treeListColumn2.Name = "treeListColumn2";
      this.treeListColumn2.Visible = true;
      this.treeListColumn2.VisibleIndex = 1;
      // 
      // treeListColumn4
      // 
      this.treeListColumn4.Caption = "Сработал параметр";
      this.treeListColumn4.FieldName = "Сработал параметр";
      this.treeListColumn4.Name = "treeListColumn4";
      this.treeListColumn4.Visible = true;
      this.treeListColumn4.VisibleIndex = 2;
      // 
      // treeListColumn3
      // 
      this.treeListColumn3.FieldName = "GUID";
      this.treeListColumn3.Name = "treeListColumn3";
      // 
      // lbl2
      // 
      this.lbl2.Location = new System.Drawing.Point(10, 9);
      this.lbl2.Name = "lbl2";
      this.lbl2.Size = new System.Drawing.Size(54, 13);
      this.lbl2.TabIndex = 9;
      this.lbl2.Text = "Параметр";
      // 
      // pnllevelBorder
      // 
      this.pnllevelBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnllevelBorder.Controls.Add(this.lbl2);
      this.pnllevelBorder.Controls.Add(this.treeListLookUpEdit1);
      this.pnllevelBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnllevelBorder.Location = new System.Drawing.Point(0, 0);
      this.pnllevelBorder.Name = "pnllevelBorder";
      this.pnllevelBorder.Size = new System.Drawing.Size(524, 33);
      this.pnllevelBorder.TabIndex = 10;
      // 
      // pnlMainBorder
      // 
      this.pnlMainBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlMainBorder.Controls.Add(this.labelControl9);
      this.pnlMainBorder.Controls.Add(this.cmpNU_GFIsSwitch);
      this.pnlMainBorder.Controls.Add(this.cmbNU_GFIsOn);
      this.pnlMainBorder.Controls.Add(this.labelControl13);
      this.pnlMainBorder.Controls.Add(this.seNU_Duration);
      this.pnlMainBorder.Controls.Add(this.labelControl7);
      this.pnlMainBorder.Controls.Add(this.chkGFArrival);
      this.pnlMainBorder.Controls.Add(this.cmbGFType);
      this.pnlMainBorder.Controls.Add(this.tlgfName);
      this.pnlMainBorder.Controls.Add(this.chkGFByName);
      this.pnlMainBorder.Controls.Add(this.chkGFIsSwitch);
      this.pnlMainBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMainBorder.Location = new System.Drawing.Point(0, 33);
      this.pnlMainBorder.Name = "pnlMainBorder";
      this.pnlMainBorder.Size = new System.Drawing.Size(524, 100);
      this.pnlMainBorder.TabIndex = 11;
      this.pnlMainBorder.Visible = false;
      // 
      // labelControl9
      // 
      this.labelControl9.Location = new System.Drawing.Point(10, 7);
      this.labelControl9.Name = "labelControl9";
      this.labelControl9.Size = new System.Drawing.Size(86, 13);
      this.labelControl9.TabIndex = 19;
      this.labelControl9.Text = "Устройство";
      // 
      // cmpNU_GFIsSwitch
      // 
      this.cmpNU_GFIsSwitch.Location = new System.Drawing.Point(395, 53);
      this.cmpNU_GFIsSwitch.Name = "cmpNU_GFIsSwitch";
      this.cmpNU_GFIsSwitch.Properties.Caption = "коммутация";
      this.cmpNU_GFIsSwitch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmpNU_GFIsSwitch.Properties.RadioGroupIndex = 1;
      this.cmpNU_GFIsSwitch.Size = new System.Drawing.Size(85, 19);
      this.cmpNU_GFIsSwitch.TabIndex = 18;
      this.cmpNU_GFIsSwitch.TabStop = false;
      // 
      // cmbNU_GFIsOn
      // 
      this.cmbNU_GFIsOn.Location = new System.Drawing.Point(304, 53);
      this.cmbNU_GFIsOn.Name = "cmbNU_GFIsOn";
      this.cmbNU_GFIsOn.Properties.Caption = "тревога";
      this.cmbNU_GFIsOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmbNU_GFIsOn.Properties.RadioGroupIndex = 1;
      this.cmbNU_GFIsOn.Size = new System.Drawing.Size(85, 19);
      this.cmbNU_GFIsOn.TabIndex = 17;
      this.cmbNU_GFIsOn.TabStop = false;
      // 
      // labelControl13
      // 
      this.labelControl13.Location = new System.Drawing.Point(10, 79);
      this.labelControl13.Name = "labelControl13";
      this.labelControl13.Size = new System.Drawing.Size(57, 13);
      this.labelControl13.TabIndex = 10;
      this.labelControl13.Text = "длительность:";
      // 
      // seNU_Duration
      // 
      this.seNU_Duration.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.seNU_Duration.Location = new System.Drawing.Point(102, 76);
      this.seNU_Duration.Name = "seNU_Duration";
      this.seNU_Duration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.seNU_Duration.Properties.IsFloatValue = false;
      this.seNU_Duration.Properties.Mask.EditMask = "# ##0 : с";
      this.seNU_Duration.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
      this.seNU_Duration.Size = new System.Drawing.Size(90, 20);
      this.seNU_Duration.TabIndex = 0;
      // 
      // labelControl7
      // 
      this.labelControl7.Location = new System.Drawing.Point(10, 56);
      this.labelControl7.Name = "labelControl7";
      this.labelControl7.Size = new System.Drawing.Size(49, 13);
      this.labelControl7.TabIndex = 11;
      this.labelControl7.Text = "Сработал";
      // 
      // chkGFArrival
      // 
      this.chkGFArrival.Location = new System.Drawing.Point(193, 53);
      this.chkGFArrival.Name = "chkGFArrival";
      this.chkGFArrival.Properties.Caption = "тревога";
      this.chkGFArrival.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkGFArrival.Properties.RadioGroupIndex = 1;
      this.chkGFArrival.Size = new System.Drawing.Size(105, 19);
      this.chkGFArrival.TabIndex = 16;
      this.chkGFArrival.TabStop = false;
      // 
      // cmbGFType
      // 
      this.cmbGFType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbGFType.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.cmbGFType.Enabled = false;
      this.cmbGFType.Location = new System.Drawing.Point(102, 29);
      this.cmbGFType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.cmbGFType.Name = "cmbGFType";
      this.cmbGFType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbGFType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "379")});
      this.cmbGFType.Properties.DisplayMember = "Value";
      this.cmbGFType.Properties.NullText = "";
      this.cmbGFType.Properties.ValueMember = "Key";
      this.cmbGFType.Size = new System.Drawing.Size(415, 20);
      this.cmbGFType.TabIndex = 14;
      this.cmbGFType.Tag = "379";
      // 
      // tlgfName
      // 
      this.tlgfName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tlgfName.Location = new System.Drawing.Point(102, 4);
      this.tlgfName.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
      this.tlgfName.Name = "tlgfName";
      this.tlgfName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.tlgfName.Properties.NullText = "";
      this.tlgfName.Properties.TreeList = this.tlgfName_TreeList;
      this.tlgfName.Size = new System.Drawing.Size(415, 20);
      this.tlgfName.TabIndex = 13;
      // 
      // tlgfName_TreeList
      // 
      this.tlgfName_TreeList.Location = new System.Drawing.Point(-3, -31);
      this.tlgfName_TreeList.Name = "tlgfName_TreeList";
      this.tlgfName_TreeList.OptionsView.ShowIndentAsRowStyle = true;
      this.tlgfName_TreeList.Size = new System.Drawing.Size(400, 200);
      this.tlgfName_TreeList.TabIndex = 0;
      // 
      // chkGFByName
      // 
      this.chkGFByName.Location = new System.Drawing.Point(10, 29);
      this.chkGFByName.Name = "chkGFByName";
      this.chkGFByName.Properties.Caption = "тип ГФ";
      this.chkGFByName.Size = new System.Drawing.Size(75, 19);
      this.chkGFByName.TabIndex = 12;
      this.chkGFByName.TabStop = false;
      this.chkGFByName.CheckedChanged += new System.EventHandler(this.chkGFByName_CheckedChanged);
      // 
      // chkGFIsSwitch
      // 
      this.chkGFIsSwitch.EditValue = true;
      this.chkGFIsSwitch.Location = new System.Drawing.Point(102, 53);
      this.chkGFIsSwitch.Name = "chkGFIsSwitch";
      this.chkGFIsSwitch.Properties.Caption = "коммутация";
      this.chkGFIsSwitch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkGFIsSwitch.Properties.RadioGroupIndex = 1;
      this.chkGFIsSwitch.Size = new System.Drawing.Size(85, 19);
      this.chkGFIsSwitch.TabIndex = 15;
      // 
      // pnlTimeBorder
      // 
      this.pnlTimeBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlTimeBorder.Controls.Add(this.tbNumericValue);
      this.pnlTimeBorder.Controls.Add(this.cmbNU_op);
      this.pnlTimeBorder.Controls.Add(this.lb_202);
      this.pnlTimeBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTimeBorder.Location = new System.Drawing.Point(0, 189);
      this.pnlTimeBorder.Name = "pnlTimeBorder";
      this.pnlTimeBorder.Size = new System.Drawing.Size(524, 33);
      this.pnlTimeBorder.TabIndex = 13;
      this.pnlTimeBorder.Visible = false;
      // 
      // tbNumericValue
      // 
      this.tbNumericValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.tbNumericValue.Location = new System.Drawing.Point(174, 6);
      this.tbNumericValue.Name = "tbNumericValue";
      this.tbNumericValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.tbNumericValue.Size = new System.Drawing.Size(100, 20);
      this.tbNumericValue.TabIndex = 22;
      // 
      // cmbNU_op
      // 
      this.cmbNU_op.Location = new System.Drawing.Point(102, 6);
      this.cmbNU_op.Name = "cmbNU_op";
      this.cmbNU_op.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbNU_op.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "110")});
      this.cmbNU_op.Properties.DisplayMember = "Value";
      this.cmbNU_op.Properties.KeyMember = "Key";
      this.cmbNU_op.Properties.NullText = "";
      this.cmbNU_op.Properties.ValueMember = "Key";
      this.cmbNU_op.Size = new System.Drawing.Size(65, 20);
      this.cmbNU_op.TabIndex = 21;
      // 
      // lb_202
      // 
      this.lb_202.Location = new System.Drawing.Point(10, 9);
      this.lb_202.Name = "lb_202";
      this.lb_202.Size = new System.Drawing.Size(49, 13);
      this.lb_202.TabIndex = 20;
      this.lb_202.Text = "Сработал";
      // 
      // pnlNumericBorder
      // 
      this.pnlNumericBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlNumericBorder.Controls.Add(this.cmbNU_SensorTemper);
      this.pnlNumericBorder.Controls.Add(this.cmbNU_SesonsorTemper);
      this.pnlNumericBorder.Controls.Add(this.lbl4);
      this.pnlNumericBorder.Controls.Add(this.seGFDuration);
      this.pnlNumericBorder.Controls.Add(this.cmpNU_SensorTemper);
      this.pnlNumericBorder.Controls.Add(this.lbl5);
      this.pnlNumericBorder.Controls.Add(this.cmbNU_SensorIsAlsrmed);
      this.pnlNumericBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlNumericBorder.Location = new System.Drawing.Point(0, 133);
      this.pnlNumericBorder.Name = "pnlNumericBorder";
      this.pnlNumericBorder.Size = new System.Drawing.Size(524, 56);
      this.pnlNumericBorder.TabIndex = 12;
      this.pnlNumericBorder.Visible = false;
      // 
      // cmbNU_SensorTemper
      // 
      this.cmbNU_SensorTemper.Location = new System.Drawing.Point(193, 6);
      this.cmbNU_SensorTemper.Name = "cmbNU_SensorTemper";
      this.cmbNU_SensorTemper.Properties.Caption = "прибор сработал";
      this.cmbNU_SensorTemper.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmbNU_SensorTemper.Properties.RadioGroupIndex = 2;
      this.cmbNU_SensorTemper.Size = new System.Drawing.Size(105, 19);
      this.cmbNU_SensorTemper.TabIndex = 21;
      this.cmbNU_SensorTemper.TabStop = false;
      // 
      // cmbNU_SesonsorTemper
      // 
      this.cmbNU_SesonsorTemper.EditValue = true;
      this.cmbNU_SesonsorTemper.Location = new System.Drawing.Point(102, 6);
      this.cmbNU_SesonsorTemper.Name = "cmbNU_SesonsorTemper";
      this.cmbNU_SesonsorTemper.Properties.Caption = "отработка";
      this.cmbNU_SesonsorTemper.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmbNU_SesonsorTemper.Properties.RadioGroupIndex = 2;
      this.cmbNU_SesonsorTemper.Size = new System.Drawing.Size(85, 19);
      this.cmbNU_SesonsorTemper.TabIndex = 20;
      // 
      // lbl4
      // 
      this.lbl4.Location = new System.Drawing.Point(10, 31);
      this.lbl4.Name = "lbl4";
      this.lbl4.Size = new System.Drawing.Size(57, 13);
      this.lbl4.TabIndex = 18;
      this.lbl4.Text = "длительность:";
      // 
      // seGFDuration
      // 
      this.seGFDuration.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.seGFDuration.Location = new System.Drawing.Point(102, 28);
      this.seGFDuration.Name = "seGFDuration";
      this.seGFDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.seGFDuration.Properties.IsFloatValue = false;
      this.seGFDuration.Properties.Mask.EditMask = "# ##0 : с";
      this.seGFDuration.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
      this.seGFDuration.Size = new System.Drawing.Size(90, 20);
      this.seGFDuration.TabIndex = 17;
      // 
      // cmpNU_SensorTemper
      // 
      this.cmpNU_SensorTemper.Location = new System.Drawing.Point(304, 6);
      this.cmpNU_SensorTemper.Name = "cmpNU_SensorTemper";
      this.cmpNU_SensorTemper.Properties.Caption = "авария";
      this.cmpNU_SensorTemper.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmpNU_SensorTemper.Properties.RadioGroupIndex = 2;
      this.cmpNU_SensorTemper.Size = new System.Drawing.Size(85, 19);
      this.cmpNU_SensorTemper.TabIndex = 22;
      this.cmpNU_SensorTemper.TabStop = false;
      // 
      // lbl5
      // 
      this.lbl5.Location = new System.Drawing.Point(10, 9);
      this.lbl5.Name = "lbl5";
      this.lbl5.Size = new System.Drawing.Size(49, 13);
      this.lbl5.TabIndex = 19;
      this.lbl5.Text = "Сработал";
      // 
      // cmbNU_SensorIsAlsrmed
      // 
      this.cmbNU_SensorIsAlsrmed.Location = new System.Drawing.Point(395, 6);
      this.cmbNU_SensorIsAlsrmed.Name = "cmbNU_SensorIsAlsrmed";
      this.cmbNU_SensorIsAlsrmed.Properties.Caption = "прибор уже активен";
      this.cmbNU_SensorIsAlsrmed.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.cmbNU_SensorIsAlsrmed.Properties.RadioGroupIndex = 2;
      this.cmbNU_SensorIsAlsrmed.Size = new System.Drawing.Size(85, 19);
      this.cmbNU_SensorIsAlsrmed.TabIndex = 23;
      this.cmbNU_SensorIsAlsrmed.TabStop = false;
      // 
      // TaskConditionsUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlTimeBorder);
      this.Controls.Add(this.pnlNumericBorder);
      this.Controls.Add(this.pnlMainBorder);
      this.Controls.Add(this.pnllevelBorder);
      this.Name = "TaskConditionsUC";
      this.Size = new System.Drawing.Size(578, 253);
      this.Load += new System.EventHandler(this.TaskConditionsUC_Load);
      this.Controls.SetChildIndex(this.pnllevelBorder, 0);
      this.Controls.SetChildIndex(this.pnlMainBorder, 0);
      this.Controls.SetChildIndex(this.pnlNumericBorder, 0);
      this.Controls.SetChildIndex(this.pnlTimeBorder, 0);
      ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnllevelBorder)).EndInit();
      this.pnllevelBorder.ResumeLayout(false);
      this.pnllevelBorder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlMainBorder)).EndInit();
      this.pnlMainBorder.ResumeLayout(false);
      this.pnlMainBorder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmpNU_GFIsSwitch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_GFIsOn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.seNU_Duration.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFArrival.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbGFType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tlgfName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tlgfName_TreeList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFByName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkGFIsSwitch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlTimeBorder)).EndInit();
      this.pnlTimeBorder.ResumeLayout(false);
      this.pnlTimeBorder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbNumericValue.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_op.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlNumericBorder)).EndInit();
      this.pnlNumericBorder.ResumeLayout(false);
      this.pnlNumericBorder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SensorTemper.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SesonsorTemper.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.seGFDuration.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmpNU_SensorTemper.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbNU_SensorIsAlsrmed.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
