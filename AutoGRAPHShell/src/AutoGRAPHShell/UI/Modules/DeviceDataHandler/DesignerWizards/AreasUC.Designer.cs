using System;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class AreasUC : BasicUC
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AreasUC()
        {
            InitializeComponent();
        }

        public AreasUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        private void AreasUC_Load(object sender, EventArgs e)
        {
            this.SetBottomPanelVisibility(false);
            this.SetRightPanelVisibility(false);
        }

        /// <inheritdoc/>
        public override BasicSettings GetSettings()
        {
            return new FieldsSettings()
            {
                EnableFieldsComputing = prcbEnable.Checked,
                IgnoreArrivalsWithDistance = (int)((decimal)seIgnoreArrivals.EditValue),
                IgnoreArrivalsWithDuration = (int)((decimal)seIgnoreArrivDur.EditValue),
                IgnoreDeparturesWithDistance = (int)((decimal)seIgnoreDepartures.EditValue),
                IgnoreDeparturesWithDuration = (int)((decimal)seIgnoreDeparturesDur.EditValue),
                AccountPrevTripsOverlaps = prcbEnablePrevTrips.Checked,
                CaptureTimeout = (int)((decimal)seCaptureTimeout.EditValue),
                MinimalDurationOfSignal = (int)((decimal)seSignalSecCount.EditValue),
                TimeoutForKitChange = (int)((decimal)seKitChangingTimeout.EditValue),
            };
        }

        /// <inheritdoc/>
        public override void RestoreSettings(BasicSettings settings)
        {
            var sett = settings as FieldsSettings;

            if (sett != null)
            {
                prcbEnable.Checked = sett.EnableFieldsComputing;
                prcbEnable_CheckedChanged(prcbEnable, EventArgs.Empty);
                seIgnoreDeparturesDur.EditValue = sett.IgnoreDeparturesWithDuration;
                seIgnoreArrivals.EditValue = sett.IgnoreArrivalsWithDistance;
                seIgnoreArrivDur.EditValue = sett.IgnoreArrivalsWithDuration;
                prcbEnablePrevTrips.Checked = sett.AccountPrevTripsOverlaps;
                seCaptureTimeout.EditValue = sett.CaptureTimeout;
                seKitChangingTimeout.EditValue = sett.TimeoutForKitChange;
                seSignalSecCount.EditValue = sett.MinimalDurationOfSignal;
                seIgnoreDepartures.EditValue = sett.IgnoreDeparturesWithDistance;
            }
        }

        private void prcbEnable_CheckedChanged(object sender, EventArgs e)
        {
            gcCurrentFields.Enabled = gcPreviousFields.Enabled = gcOther.Enabled = prcbEnable.Checked;
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.prcbEnable = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.gcOther = new DevExpress.XtraEditors.GroupControl();
            this.seKitChangingTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.lblKitChangeingTimeout = new DevExpress.XtraEditors.LabelControl();
            this.seSignalSecCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblSetSignalSecCount = new DevExpress.XtraEditors.LabelControl();
            this.seCaptureTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.gcCurrentFields = new DevExpress.XtraEditors.GroupControl();
            this.seIgnoreDeparturesDur = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.seIgnoreDepartures = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seIgnoreArrivDur = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.seIgnoreArrivals = new DevExpress.XtraEditors.SpinEdit();
            this.lblIgnoreDeparturesDist = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptureTimeout = new DevExpress.XtraEditors.LabelControl();
            this.gcPreviousFields = new DevExpress.XtraEditors.GroupControl();
            this.prcbEnablePrevTrips = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.prcbEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOther)).BeginInit();
            this.gcOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seKitChangingTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSignalSecCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCaptureTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCurrentFields)).BeginInit();
            this.gcCurrentFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreDeparturesDur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreDepartures.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreArrivDur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreArrivals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPreviousFields)).BeginInit();
            this.gcPreviousFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prcbEnablePrevTrips.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // prcbEnable
            // 
            this.prcbEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prcbEnable.Location = new System.Drawing.Point(8, 8);
            this.prcbEnable.Name = "prcbEnable";
            this.prcbEnable.Properties.Caption = "Вычислять поля задействованных зон";
            this.prcbEnable.Size = new System.Drawing.Size(418, 19);
            this.prcbEnable.TabIndex = 0;
            this.prcbEnable.CheckedChanged += new System.EventHandler(this.prcbEnable_CheckedChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gcOther);
            this.pnlMain.Controls.Add(this.gcPreviousFields);
            this.pnlMain.Controls.Add(this.gcCurrentFields);
            this.pnlMain.Controls.Add(this.prcbEnable);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(436, 379);
            this.pnlMain.TabIndex = 0;
            // 
            // gcOther
            // 
            this.gcOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcOther.Controls.Add(this.seKitChangingTimeout);
            this.gcOther.Controls.Add(this.lblKitChangeingTimeout);
            this.gcOther.Controls.Add(this.seSignalSecCount);
            this.gcOther.Controls.Add(this.lblSetSignalSecCount);
            this.gcOther.Controls.Add(this.seCaptureTimeout);
            this.gcOther.Controls.Add(this.lblCaptureTimeout);
            this.gcOther.Enabled = false;
            this.gcOther.Location = new System.Drawing.Point(1, 226);
            this.gcOther.Name = "gcOther";
            this.gcOther.Size = new System.Drawing.Size(434, 98);
            this.gcOther.TabIndex = 3;
            this.gcOther.Text = "Остальное";
            this.gcOther.Visible = false;
            // 
            // seKitChangingTimeout
            // 
            this.seKitChangingTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seKitChangingTimeout.EditValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.seKitChangingTimeout.Location = new System.Drawing.Point(356, 71);
            this.seKitChangingTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seKitChangingTimeout.Name = "seKitChangingTimeout";
            this.seKitChangingTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seKitChangingTimeout.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seKitChangingTimeout.Properties.IsFloatValue = false;
            this.seKitChangingTimeout.Properties.Mask.EditMask = "d";
            this.seKitChangingTimeout.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seKitChangingTimeout.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.seKitChangingTimeout.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seKitChangingTimeout.Size = new System.Drawing.Size(72, 20);
            this.seKitChangingTimeout.TabIndex = 5;
            // 
            // lblKitChangeingTimeout
            // 
            this.lblKitChangeingTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKitChangeingTimeout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblKitChangeingTimeout.Location = new System.Drawing.Point(12, 73);
            this.lblKitChangeingTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblKitChangeingTimeout.Name = "lblKitChangeingTimeout";
            this.lblKitChangeingTimeout.Size = new System.Drawing.Size(328, 16);
            this.lblKitChangeingTimeout.TabIndex = 4;
            this.lblKitChangeingTimeout.Text = "Переключения комплектов (в режиме циклирования), сек:";
            // 
            // seSignalSecCount
            // 
            this.seSignalSecCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seSignalSecCount.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.seSignalSecCount.Location = new System.Drawing.Point(356, 47);
            this.seSignalSecCount.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seSignalSecCount.Name = "seSignalSecCount";
            this.seSignalSecCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seSignalSecCount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seSignalSecCount.Properties.IsFloatValue = false;
            this.seSignalSecCount.Properties.Mask.EditMask = "d";
            this.seSignalSecCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seSignalSecCount.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seSignalSecCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seSignalSecCount.Size = new System.Drawing.Size(72, 20);
            this.seSignalSecCount.TabIndex = 3;
            // 
            // lblSetSignalSecCount
            // 
            this.lblSetSignalSecCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetSignalSecCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSetSignalSecCount.Location = new System.Drawing.Point(12, 47);
            this.lblSetSignalSecCount.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblSetSignalSecCount.Name = "lblSetSignalSecCount";
            this.lblSetSignalSecCount.Size = new System.Drawing.Size(328, 20);
            this.lblSetSignalSecCount.TabIndex = 2;
            this.lblSetSignalSecCount.Text = "Минимальная продолжительность сигнала, сек:";
            // 
            // seCaptureTimeout
            // 
            this.seCaptureTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seCaptureTimeout.EditValue = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.seCaptureTimeout.Location = new System.Drawing.Point(356, 23);
            this.seCaptureTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seCaptureTimeout.Name = "seCaptureTimeout";
            this.seCaptureTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seCaptureTimeout.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seCaptureTimeout.Properties.IsFloatValue = false;
            this.seCaptureTimeout.Properties.Mask.EditMask = "d";
            this.seCaptureTimeout.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seCaptureTimeout.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.seCaptureTimeout.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCaptureTimeout.Size = new System.Drawing.Size(72, 20);
            this.seCaptureTimeout.TabIndex = 1;
            // 
            // gcCurrentFields
            // 
            this.gcCurrentFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcCurrentFields.Controls.Add(this.seIgnoreDeparturesDur);
            this.gcCurrentFields.Controls.Add(this.labelControl3);
            this.gcCurrentFields.Controls.Add(this.seIgnoreDepartures);
            this.gcCurrentFields.Controls.Add(this.labelControl2);
            this.gcCurrentFields.Controls.Add(this.seIgnoreArrivDur);
            this.gcCurrentFields.Controls.Add(this.labelControl1);
            this.gcCurrentFields.Controls.Add(this.seIgnoreArrivals);
            this.gcCurrentFields.Controls.Add(this.lblIgnoreDeparturesDist);
            this.gcCurrentFields.Enabled = false;
            this.gcCurrentFields.Location = new System.Drawing.Point(1, 33);
            this.gcCurrentFields.Name = "gcCurrentFields";
            this.gcCurrentFields.Size = new System.Drawing.Size(434, 127);
            this.gcCurrentFields.TabIndex = 1;
            this.gcCurrentFields.Text = "Вычислять поля текущей задействованной зоны";
            // 
            // seIgnoreDeparturesDur
            // 
            this.seIgnoreDeparturesDur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seIgnoreDeparturesDur.EditValue = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.seIgnoreDeparturesDur.Location = new System.Drawing.Point(356, 101);
            this.seIgnoreDeparturesDur.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seIgnoreDeparturesDur.Name = "seIgnoreDeparturesDur";
            this.seIgnoreDeparturesDur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seIgnoreDeparturesDur.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seIgnoreDeparturesDur.Properties.IsFloatValue = false;
            this.seIgnoreDeparturesDur.Properties.Mask.EditMask = "d";
            this.seIgnoreDeparturesDur.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seIgnoreDeparturesDur.Properties.MaxValue = new decimal(new int[] {
            7200,
            0,
            0,
            0});
            this.seIgnoreDeparturesDur.Size = new System.Drawing.Size(72, 20);
            this.seIgnoreDeparturesDur.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(12, 101);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(328, 20);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Ожидание ухода с предыдущей зоны,  сек:";
            // 
            // seIgnoreDepartures
            // 
            this.seIgnoreDepartures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seIgnoreDepartures.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seIgnoreDepartures.Location = new System.Drawing.Point(356, 77);
            this.seIgnoreDepartures.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seIgnoreDepartures.Name = "seIgnoreDepartures";
            this.seIgnoreDepartures.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seIgnoreDepartures.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seIgnoreDepartures.Properties.IsFloatValue = false;
            this.seIgnoreDepartures.Properties.Mask.EditMask = "d";
            this.seIgnoreDepartures.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seIgnoreDepartures.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.seIgnoreDepartures.Size = new System.Drawing.Size(72, 20);
            this.seIgnoreDepartures.TabIndex = 5;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(12, 77);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(328, 20);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Уход с предыдущей зоны не ранее чем, сек:";
            // 
            // seIgnoreArrivDur
            // 
            this.seIgnoreArrivDur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seIgnoreArrivDur.EditValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.seIgnoreArrivDur.Location = new System.Drawing.Point(356, 47);
            this.seIgnoreArrivDur.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seIgnoreArrivDur.Name = "seIgnoreArrivDur";
            this.seIgnoreArrivDur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seIgnoreArrivDur.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seIgnoreArrivDur.Properties.IsFloatValue = false;
            this.seIgnoreArrivDur.Properties.Mask.EditMask = "d";
            this.seIgnoreArrivDur.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seIgnoreArrivDur.Properties.MaxValue = new decimal(new int[] {
            7200,
            0,
            0,
            0});
            this.seIgnoreArrivDur.Size = new System.Drawing.Size(72, 20);
            this.seIgnoreArrivDur.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(12, 47);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(328, 20);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Прибытие ТС должно пройти расстояние не менее чем, м:";
            // 
            // seIgnoreArrivals
            // 
            this.seIgnoreArrivals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.seIgnoreArrivals.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seIgnoreArrivals.Location = new System.Drawing.Point(356, 23);
            this.seIgnoreArrivals.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.seIgnoreArrivals.Name = "seIgnoreArrivals";
            this.seIgnoreArrivals.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seIgnoreArrivals.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seIgnoreArrivals.Properties.IsFloatValue = false;
            this.seIgnoreArrivals.Properties.Mask.EditMask = "d";
            this.seIgnoreArrivals.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seIgnoreArrivals.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.seIgnoreArrivals.Size = new System.Drawing.Size(72, 20);
            this.seIgnoreArrivals.TabIndex = 1;
            // 
            // lblIgnoreDeparturesDist
            // 
            this.lblIgnoreDeparturesDist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIgnoreDeparturesDist.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblIgnoreDeparturesDist.Location = new System.Drawing.Point(12, 23);
            this.lblIgnoreDeparturesDist.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblIgnoreDeparturesDist.Name = "lblIgnoreDeparturesDist";
            this.lblIgnoreDeparturesDist.Size = new System.Drawing.Size(328, 20);
            this.lblIgnoreDeparturesDist.TabIndex = 0;
            this.lblIgnoreDeparturesDist.Text = "Уход ТС должен пройти расстояние не менее чем, м:";
            // 
            // lblCaptureTimeout
            // 
            this.lblCaptureTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptureTimeout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCaptureTimeout.Location = new System.Drawing.Point(12, 23);
            this.lblCaptureTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblCaptureTimeout.Name = "lblCaptureTimeout";
            this.lblCaptureTimeout.Size = new System.Drawing.Size(328, 20);
            this.lblCaptureTimeout.TabIndex = 0;
            this.lblCaptureTimeout.Text = "Время между захватами (в режиме цикла), сек:";
            // 
            // gcPreviousFields
            // 
            this.gcPreviousFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcPreviousFields.Controls.Add(this.prcbEnablePrevTrips);
            this.gcPreviousFields.Enabled = false;
            this.gcPreviousFields.Location = new System.Drawing.Point(1, 166);
            this.gcPreviousFields.Name = "gcPreviousFields";
            this.gcPreviousFields.Size = new System.Drawing.Size(434, 54);
            this.gcPreviousFields.TabIndex = 2;
            this.gcPreviousFields.Text = "Вычислять поля предыдущей задействованной зоны";
            // 
            // prcbEnablePrevTrips
            // 
            this.prcbEnablePrevTrips.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prcbEnablePrevTrips.Location = new System.Drawing.Point(12, 23);
            this.prcbEnablePrevTrips.Name = "prcbEnablePrevTrips";
            this.prcbEnablePrevTrips.Properties.Caption = "Учитывать пересечение с предыдущей зоной";
            this.prcbEnablePrevTrips.Size = new System.Drawing.Size(416, 19);
            this.prcbEnablePrevTrips.TabIndex = 0;
            // 
            // AreasUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "AreasUC";
            this.Size = new System.Drawing.Size(490, 400);
            this.Load += new System.EventHandler(this.AreasUC_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.prcbEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOther)).EndInit();
            this.gcOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seKitChangingTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSignalSecCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCaptureTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCurrentFields)).EndInit();
            this.gcCurrentFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreDeparturesDur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreDepartures.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreArrivDur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seIgnoreArrivals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPreviousFields)).EndInit();
            this.gcPreviousFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prcbEnablePrevTrips.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit prcbEnable;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.GroupControl gcCurrentFields;
        private DevExpress.XtraEditors.GroupControl gcPreviousFields;
        private DevExpress.XtraEditors.SpinEdit seIgnoreDepartures;
        private DevExpress.XtraEditors.LabelControl lblIgnoreDeparturesDist;
        private DevExpress.XtraEditors.SpinEdit seIgnoreArrivals;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit seIgnoreArrivDur;
        private DevExpress.XtraEditors.SpinEdit seIgnoreDeparturesDur;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit prcbEnablePrevTrips;
        private DevExpress.XtraEditors.GroupControl gcOther;
        private DevExpress.XtraEditors.SpinEdit seSignalSecCount;
        private DevExpress.XtraEditors.LabelControl lblSetSignalSecCount;
        private DevExpress.XtraEditors.SpinEdit seKitChangingTimeout;
        private DevExpress.XtraEditors.LabelControl lblKitChangeingTimeout;
        private DevExpress.XtraEditors.SpinEdit seCaptureTimeout;
        private DevExpress.XtraEditors.LabelControl lblCaptureTimeout;
    }
}
