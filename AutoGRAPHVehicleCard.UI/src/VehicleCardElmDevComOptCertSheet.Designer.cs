namespace AutoGRAPHVehicleCard.UI
{
    partial class VehicleCardElmDevComOptCertSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.lbl_Make = new DevExpress.XtraEditors.LabelControl();
            this.lbl_Model = new DevExpress.XtraEditors.LabelControl();
            this.lbl_EngineNo = new DevExpress.XtraEditors.LabelControl();
            this.lbl_VIN = new DevExpress.XtraEditors.LabelControl();
            this.lbl_ODBLink1Port = new DevExpress.XtraEditors.LabelControl();
            this.lbl_ODBLink2Port = new DevExpress.XtraEditors.LabelControl();
            this.lbl_ESN = new DevExpress.XtraEditors.LabelControl();
            this.lbl_VIUNo = new DevExpress.XtraEditors.LabelControl();
            this.lbl_TestExpiry = new DevExpress.XtraEditors.LabelControl();
            this.lbl_EHC = new DevExpress.XtraEditors.LabelControl();
            this.lbl_EST = new DevExpress.XtraEditors.LabelControl();
            this.lbl_Dealer = new DevExpress.XtraEditors.LabelControl();
            this.lbl_ServicingDealer = new DevExpress.XtraEditors.LabelControl();
            this.lbl_RadioSerialNo = new DevExpress.XtraEditors.LabelControl();
            this.lbl_RadioImei = new DevExpress.XtraEditors.LabelControl();
            this.lbl_RadioSimICCID = new DevExpress.XtraEditors.LabelControl();
            this.lbl_RadioSimMSISDN = new DevExpress.XtraEditors.LabelControl();
            this.txtMake = new DevExpress.XtraEditors.TextEdit();
            this.txtModel = new DevExpress.XtraEditors.TextEdit();
            this.txtVIUNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtTestExpiry = new DevExpress.XtraEditors.TextEdit();
            this.txtEHC = new DevExpress.XtraEditors.TextEdit();
            this.txtRadioSerialNo = new DevExpress.XtraEditors.TextEdit();
            this.txtRadioImei = new DevExpress.XtraEditors.TextEdit();
            this.ScrollControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.txtEngineNo = new DevExpress.XtraEditors.ButtonEdit();
            this.txtVIN = new DevExpress.XtraEditors.ButtonEdit();
            this.txtODBLink1Port = new DevExpress.XtraEditors.ButtonEdit();
            this.txtODBLink2Port = new DevExpress.XtraEditors.ButtonEdit();
            this.txtESN = new DevExpress.XtraEditors.ButtonEdit();
            this.txtEST = new DevExpress.XtraEditors.ButtonEdit();
            this.txtDealer = new DevExpress.XtraEditors.ButtonEdit();
            this.txtServDealer = new DevExpress.XtraEditors.ButtonEdit();
            this.txtRadioSimICCID = new DevExpress.XtraEditors.ButtonEdit();
            this.txtRadioSimMSISDN = new DevExpress.XtraEditors.ButtonEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btn_SaveChanges = new DevExpress.XtraEditors.SimpleButton();
            this.bm_TableMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbFromParent = new DevExpress.XtraBars.BarButtonItem();
            this.bbReset = new DevExpress.XtraBars.BarButtonItem();
            this.bbSave = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIUNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestExpiry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEHC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioImei.Properties)).BeginInit();
            this.ScrollControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEngineNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtODBLink1Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtODBLink2Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtESN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDealer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServDealer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSimICCID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSimMSISDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bm_TableMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Make
            // 
            this.lbl_Make.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_Make.Location = new System.Drawing.Point(0, 0);
            this.lbl_Make.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_Make.Name = "lbl_Make";
            this.lbl_Make.Size = new System.Drawing.Size(126, 20);
            this.lbl_Make.TabIndex = 0;
            this.lbl_Make.Text = "labelControl1";
            // 
            // lbl_Model
            // 
            this.lbl_Model.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Model.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_Model.Location = new System.Drawing.Point(0, 24);
            this.lbl_Model.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(250, 20);
            this.lbl_Model.TabIndex = 2;
            this.lbl_Model.Text = "labelControl1";
            // 
            // lbl_EngineNo
            // 
            this.lbl_EngineNo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_EngineNo.Location = new System.Drawing.Point(0, 72);
            this.lbl_EngineNo.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_EngineNo.Name = "lbl_EngineNo";
            this.lbl_EngineNo.Size = new System.Drawing.Size(106, 20);
            this.lbl_EngineNo.TabIndex = 4;
            this.lbl_EngineNo.Text = "labelControl1";
            // 
            // lbl_VIN
            // 
            this.lbl_VIN.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_VIN.Location = new System.Drawing.Point(0, 96);
            this.lbl_VIN.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_VIN.Name = "lbl_VIN";
            this.lbl_VIN.Size = new System.Drawing.Size(106, 20);
            this.lbl_VIN.TabIndex = 6;
            this.lbl_VIN.Text = "labelControl1";
            // 
            // lbl_ODBLink1Port
            // 
            this.lbl_ODBLink1Port.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_ODBLink1Port.Location = new System.Drawing.Point(0, 120);
            this.lbl_ODBLink1Port.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_ODBLink1Port.Name = "lbl_ODBLink1Port";
            this.lbl_ODBLink1Port.Size = new System.Drawing.Size(186, 20);
            this.lbl_ODBLink1Port.TabIndex = 8;
            this.lbl_ODBLink1Port.Text = "labelControl1";
            // 
            // lbl_ODBLink2Port
            // 
            this.lbl_ODBLink2Port.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_ODBLink2Port.Location = new System.Drawing.Point(0, 144);
            this.lbl_ODBLink2Port.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_ODBLink2Port.Name = "lbl_ODBLink2Port";
            this.lbl_ODBLink2Port.Size = new System.Drawing.Size(106, 20);
            this.lbl_ODBLink2Port.TabIndex = 10;
            this.lbl_ODBLink2Port.Text = "labelControl1";
            // 
            // lbl_ESN
            // 
            this.lbl_ESN.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_ESN.Location = new System.Drawing.Point(0, 168);
            this.lbl_ESN.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_ESN.Name = "lbl_ESN";
            this.lbl_ESN.Size = new System.Drawing.Size(106, 20);
            this.lbl_ESN.TabIndex = 12;
            this.lbl_ESN.Text = "labelControl1";
            // 
            // lbl_VIUNo
            // 
            this.lbl_VIUNo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_VIUNo.Location = new System.Drawing.Point(0, 192);
            this.lbl_VIUNo.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_VIUNo.Name = "lbl_VIUNo";
            this.lbl_VIUNo.Size = new System.Drawing.Size(106, 20);
            this.lbl_VIUNo.TabIndex = 14;
            this.lbl_VIUNo.Text = "labelControl1";
            // 
            // lbl_TestExpiry
            // 
            this.lbl_TestExpiry.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_TestExpiry.Location = new System.Drawing.Point(0, 216);
            this.lbl_TestExpiry.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_TestExpiry.Name = "lbl_TestExpiry";
            this.lbl_TestExpiry.Size = new System.Drawing.Size(106, 20);
            this.lbl_TestExpiry.TabIndex = 16;
            this.lbl_TestExpiry.Text = "labelControl1";
            // 
            // lbl_EHC
            // 
            this.lbl_EHC.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_EHC.Location = new System.Drawing.Point(0, 240);
            this.lbl_EHC.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_EHC.Name = "lbl_EHC";
            this.lbl_EHC.Size = new System.Drawing.Size(106, 20);
            this.lbl_EHC.TabIndex = 18;
            this.lbl_EHC.Text = "labelControl1";
            // 
            // lbl_EST
            // 
            this.lbl_EST.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_EST.Location = new System.Drawing.Point(0, 264);
            this.lbl_EST.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_EST.Name = "lbl_EST";
            this.lbl_EST.Size = new System.Drawing.Size(106, 20);
            this.lbl_EST.TabIndex = 20;
            this.lbl_EST.Text = "labelControl1";
            // 
            // lbl_Dealer
            // 
            this.lbl_Dealer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_Dealer.Location = new System.Drawing.Point(0, 288);
            this.lbl_Dealer.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_Dealer.Name = "lbl_Dealer";
            this.lbl_Dealer.Size = new System.Drawing.Size(186, 20);
            this.lbl_Dealer.TabIndex = 22;
            this.lbl_Dealer.Text = "labelControl1";
            // 
            // lbl_ServicingDealer
            // 
            this.lbl_ServicingDealer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_ServicingDealer.Location = new System.Drawing.Point(0, 312);
            this.lbl_ServicingDealer.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_ServicingDealer.Name = "lbl_ServicingDealer";
            this.lbl_ServicingDealer.Size = new System.Drawing.Size(186, 20);
            this.lbl_ServicingDealer.TabIndex = 24;
            this.lbl_ServicingDealer.Text = "labelControl1";
            // 
            // lbl_RadioSerialNo
            // 
            this.lbl_RadioSerialNo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_RadioSerialNo.Location = new System.Drawing.Point(0, 336);
            this.lbl_RadioSerialNo.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_RadioSerialNo.Name = "lbl_RadioSerialNo";
            this.lbl_RadioSerialNo.Size = new System.Drawing.Size(106, 20);
            this.lbl_RadioSerialNo.TabIndex = 26;
            this.lbl_RadioSerialNo.Text = "labelControl1";
            // 
            // lbl_RadioImei
            // 
            this.lbl_RadioImei.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_RadioImei.Location = new System.Drawing.Point(165, 336);
            this.lbl_RadioImei.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_RadioImei.Name = "lbl_RadioImei";
            this.lbl_RadioImei.Size = new System.Drawing.Size(21, 20);
            this.lbl_RadioImei.TabIndex = 28;
            this.lbl_RadioImei.Text = "labelControl1";
            // 
            // lbl_RadioSimICCID
            // 
            this.lbl_RadioSimICCID.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_RadioSimICCID.Location = new System.Drawing.Point(0, 360);
            this.lbl_RadioSimICCID.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_RadioSimICCID.Name = "lbl_RadioSimICCID";
            this.lbl_RadioSimICCID.Size = new System.Drawing.Size(186, 20);
            this.lbl_RadioSimICCID.TabIndex = 30;
            this.lbl_RadioSimICCID.Text = "labelControl1";
            // 
            // lbl_RadioSimMSISDN
            // 
            this.lbl_RadioSimMSISDN.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbl_RadioSimMSISDN.Location = new System.Drawing.Point(0, 384);
            this.lbl_RadioSimMSISDN.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lbl_RadioSimMSISDN.Name = "lbl_RadioSimMSISDN";
            this.lbl_RadioSimMSISDN.Size = new System.Drawing.Size(186, 20);
            this.lbl_RadioSimMSISDN.TabIndex = 32;
            this.lbl_RadioSimMSISDN.Text = "labelControl1";
            // 
            // txtMake
            // 
            this.txtMake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMake.Location = new System.Drawing.Point(130, 0);
            this.txtMake.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtMake.Name = "txtMake";
            this.txtMake.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtMake.Properties.Appearance.Options.UseFont = true;
            this.txtMake.Size = new System.Drawing.Size(120, 20);
            this.txtMake.TabIndex = 1;
            this.txtMake.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtMake";
            // 
            // txtModel
            // 
            this.txtModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModel.Location = new System.Drawing.Point(0, 48);
            this.txtModel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtModel.Name = "txtModel";
            this.txtModel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtModel.Properties.Appearance.Options.UseFont = true;
            this.txtModel.Size = new System.Drawing.Size(250, 20);
            this.txtModel.TabIndex = 3;
            this.txtModel.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtModel";
            // 
            // txtODBLink1Port
            // 
            this.txtODBLink1Port.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtODBLink1Port.Location = new System.Drawing.Point(190, 120);
            this.txtODBLink1Port.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtODBLink1Port.Name = "txtODBLink1Port";
            this.txtODBLink1Port.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtODBLink1Port.Properties.Appearance.Options.UseFont = true;
            this.txtODBLink1Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtODBLink1Port.Size = new System.Drawing.Size(60, 20);
            this.txtODBLink1Port.TabIndex = 9;
            this.txtODBLink1Port.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtODBLink1Port";
            // 
            // txtODBLink2Port
            // 
            this.txtODBLink2Port.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtODBLink2Port.Location = new System.Drawing.Point(110, 144);
            this.txtODBLink2Port.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtODBLink2Port.Name = "txtODBLink2Port";
            this.txtODBLink2Port.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtODBLink2Port.Properties.Appearance.Options.UseFont = true;
            this.txtODBLink2Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtODBLink2Port.Size = new System.Drawing.Size(140, 20);
            this.txtODBLink2Port.TabIndex = 11;
            this.txtODBLink2Port.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtODBLink2Port";
            // 
            // txtESN
            // 
            this.txtESN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtESN.Location = new System.Drawing.Point(110, 168);
            this.txtESN.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtESN.Name = "txtESN";
            this.txtESN.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtESN.Properties.Appearance.Options.UseFont = true;
            this.txtESN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtESN.Size = new System.Drawing.Size(140, 20);
            this.txtESN.TabIndex = 13;
            this.txtESN.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtESN";
            // 
            // ScrollControl
            // 
            this.ScrollControl.Controls.Add(this.lbl_Make);
            this.ScrollControl.Controls.Add(this.txtMake);
            this.ScrollControl.Controls.Add(this.lbl_Model);
            this.ScrollControl.Controls.Add(this.txtModel);
            this.ScrollControl.Controls.Add(this.lbl_EngineNo);
            this.ScrollControl.Controls.Add(this.txtEngineNo);
            this.ScrollControl.Controls.Add(this.lbl_VIN);
            this.ScrollControl.Controls.Add(this.txtVIN);
            this.ScrollControl.Controls.Add(this.lbl_ODBLink1Port);
            this.ScrollControl.Controls.Add(this.txtODBLink1Port);
            this.ScrollControl.Controls.Add(this.lbl_ODBLink2Port);
            this.ScrollControl.Controls.Add(this.txtODBLink2Port);
            this.ScrollControl.Controls.Add(this.lbl_ESN);
            this.ScrollControl.Controls.Add(this.txtESN);
            this.ScrollControl.Controls.Add(this.lbl_VIUNo);
            this.ScrollControl.Controls.Add(this.txtVIUNumber);
            this.ScrollControl.Controls.Add(this.lbl_TestExpiry);
            this.ScrollControl.Controls.Add(this.txtTestExpiry);
            this.ScrollControl.Controls.Add(this.lbl_EHC);
            this.ScrollControl.Controls.Add(this.txtEHC);
            this.ScrollControl.Controls.Add(this.lbl_EST);
            this.ScrollControl.Controls.Add(this.txtEST);
            this.ScrollControl.Controls.Add(this.lbl_Dealer);
            this.ScrollControl.Controls.Add(this.txtDealer);
            this.ScrollControl.Controls.Add(this.lbl_ServicingDealer);
            this.ScrollControl.Controls.Add(this.txtServDealer);
            this.ScrollControl.Controls.Add(this.lbl_RadioSerialNo);
            this.ScrollControl.Controls.Add(this.txtRadioSerialNo);
            this.ScrollControl.Controls.Add(this.lbl_RadioImei);
            this.ScrollControl.Controls.Add(this.txtRadioImei);
            this.ScrollControl.Controls.Add(this.lbl_RadioSimICCID);
            this.ScrollControl.Controls.Add(this.txtRadioSimICCID);
            this.ScrollControl.Controls.Add(this.lbl_RadioSimMSISDN);
            this.ScrollControl.Controls.Add(this.txtRadioSimMSISDN);
            this.ScrollControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScrollControl.Location = new System.Drawing.Point(0, 0);
            this.ScrollControl.Name = "ScrollControl";
            this.ScrollControl.Size = new System.Drawing.Size(250, 420);
            this.ScrollControl.TabIndex = 0;
            // 
            // txtRadioSerialNo
            // 
            this.txtRadioSerialNo.Location = new System.Drawing.Point(110, 336);
            this.txtRadioSerialNo.Margin = new System.Windows.Forms.Padding(0, 0, 12, 4);
            this.txtRadioSerialNo.Name = "txtRadioSerialNo";
            this.txtRadioSerialNo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtRadioSerialNo.Properties.Appearance.Options.UseFont = true;
            this.txtRadioSerialNo.Size = new System.Drawing.Size(43, 20);
            this.txtRadioSerialNo.TabIndex = 27;
            this.txtRadioSerialNo.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtRadioSerialNo";
            // 
            // txtServDealer
            // 
            this.txtServDealer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServDealer.Location = new System.Drawing.Point(190, 312);
            this.txtServDealer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtServDealer.Name = "txtServDealer";
            this.txtServDealer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtServDealer.Properties.Appearance.Options.UseFont = true;
            this.txtServDealer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtServDealer.Size = new System.Drawing.Size(60, 20);
            this.txtServDealer.TabIndex = 25;
            this.txtServDealer.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtServDealer";
            // 
            // txtDealer
            // 
            this.txtDealer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDealer.Location = new System.Drawing.Point(190, 288);
            this.txtDealer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtDealer.Name = "txtDealer";
            this.txtDealer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtDealer.Properties.Appearance.Options.UseFont = true;
            this.txtDealer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDealer.Size = new System.Drawing.Size(60, 20);
            this.txtDealer.TabIndex = 23;
            this.txtDealer.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtDealer";
            // 
            // txtEST
            // 
            this.txtEST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEST.Location = new System.Drawing.Point(110, 264);
            this.txtEST.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtEST.Name = "txtEST";
            this.txtEST.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtEST.Properties.Appearance.Options.UseFont = true;
            this.txtEST.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEST.Size = new System.Drawing.Size(140, 20);
            this.txtEST.TabIndex = 21;
            this.txtEST.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtEST";
            // 
            // txtEHC
            // 
            this.txtEHC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEHC.Location = new System.Drawing.Point(110, 240);
            this.txtEHC.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtEHC.Name = "txtEHC";
            this.txtEHC.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtEHC.Properties.Appearance.Options.UseFont = true;
            this.txtEHC.Size = new System.Drawing.Size(140, 20);
            this.txtEHC.TabIndex = 19;
            this.txtEHC.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtEHC";
            // 
            // txtRadioImei
            // 
            this.txtRadioImei.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRadioImei.Location = new System.Drawing.Point(190, 336);
            this.txtRadioImei.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtRadioImei.Name = "txtRadioImei";
            this.txtRadioImei.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtRadioImei.Properties.Appearance.Options.UseFont = true;
            this.txtRadioImei.Size = new System.Drawing.Size(60, 20);
            this.txtRadioImei.TabIndex = 29;
            this.txtRadioImei.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtRadioImei";
            // 
            // txtTestExpiry
            // 
            this.txtTestExpiry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTestExpiry.Location = new System.Drawing.Point(110, 216);
            this.txtTestExpiry.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtTestExpiry.Name = "txtTestExpiry";
            this.txtTestExpiry.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtTestExpiry.Properties.Appearance.Options.UseFont = true;
            this.txtTestExpiry.Size = new System.Drawing.Size(140, 20);
            this.txtTestExpiry.TabIndex = 17;
            this.txtTestExpiry.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtTestExpiry";
            // 
            // txtRadioSimICCID
            // 
            this.txtRadioSimICCID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRadioSimICCID.Location = new System.Drawing.Point(190, 360);
            this.txtRadioSimICCID.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtRadioSimICCID.Name = "txtRadioSimICCID";
            this.txtRadioSimICCID.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtRadioSimICCID.Properties.Appearance.Options.UseFont = true;
            this.txtRadioSimICCID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRadioSimICCID.Size = new System.Drawing.Size(60, 20);
            this.txtRadioSimICCID.TabIndex = 31;
            this.txtRadioSimICCID.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtRadioSimICCID";
            // 
            // txtVIUNumber
            // 
            this.txtVIUNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVIUNumber.Location = new System.Drawing.Point(110, 192);
            this.txtVIUNumber.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtVIUNumber.Name = "txtVIUNumber";
            this.txtVIUNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtVIUNumber.Properties.Appearance.Options.UseFont = true;
            this.txtVIUNumber.Size = new System.Drawing.Size(140, 20);
            this.txtVIUNumber.TabIndex = 15;
            this.txtVIUNumber.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtVIUNumber";
            // 
            // txtRadioSimMSISDN
            // 
            this.txtRadioSimMSISDN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRadioSimMSISDN.Location = new System.Drawing.Point(190, 384);
            this.txtRadioSimMSISDN.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtRadioSimMSISDN.Name = "txtRadioSimMSISDN";
            this.txtRadioSimMSISDN.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtRadioSimMSISDN.Properties.Appearance.Options.UseFont = true;
            this.txtRadioSimMSISDN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRadioSimMSISDN.Size = new System.Drawing.Size(60, 20);
            this.txtRadioSimMSISDN.TabIndex = 33;
            this.txtRadioSimMSISDN.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtRadioSimMSISDN";
            // 
            // txtEngineNo
            // 
            this.txtEngineNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEngineNo.Location = new System.Drawing.Point(110, 72);
            this.txtEngineNo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtEngineNo.Name = "txtEngineNo";
            this.txtEngineNo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtEngineNo.Properties.Appearance.Options.UseFont = true;
            this.txtEngineNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEngineNo.Size = new System.Drawing.Size(140, 20);
            this.txtEngineNo.TabIndex = 5;
            this.txtEngineNo.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtEngineNo";
            // 
            // txtVIN
            // 
            this.txtVIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVIN.Location = new System.Drawing.Point(110, 96);
            this.txtVIN.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtVIN.Name = "txtVIN";
            this.txtVIN.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtVIN.Properties.Appearance.Options.UseFont = true;
            this.txtVIN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtVIN.Size = new System.Drawing.Size(140, 20);
            this.txtVIN.TabIndex = 7;
            this.txtVIN.Tag = "Interface.VehicleCard.ElmDevComOptCertSheet.txtVIN";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btn_SaveChanges);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 420);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(250, 31);
            this.panelControl1.TabIndex = 1;
            // 
            // btn_SaveChanges
            // 
            this.btn_SaveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_SaveChanges.Enabled = false;
            this.btn_SaveChanges.Location = new System.Drawing.Point(56, 4);
            this.btn_SaveChanges.Name = "btn_SaveChanges";
            this.btn_SaveChanges.Size = new System.Drawing.Size(130, 23);
            this.btn_SaveChanges.TabIndex = 1;
            this.btn_SaveChanges.Text = "Save Changes";
            this.btn_SaveChanges.Click += new System.EventHandler(this.btn_SaveChanges_Click);
            // 
            // bm_TableMenu
            // 
            this.bm_TableMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbFromParent),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbSave)});
            this.bm_TableMenu.Manager = this.barManager1;
            this.bm_TableMenu.Name = "bm_TableMenu";
            this.bm_TableMenu.ShowCaption = true;
            // 
            // bbFromParent
            // 
            this.bbFromParent.Caption = "Full Reset";
            this.bbFromParent.Id = 0;
            this.bbFromParent.Name = "bbFromParent";
            this.bbFromParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbFromParent_ItemClick);
            // 
            // bbReset
            // 
            this.bbReset.Caption = "Reset";
            this.bbReset.Id = 1;
            this.bbReset.Name = "bbReset";
            this.bbReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbReset_ItemClick);
            // 
            // bbSave
            // 
            this.bbSave.Caption = "Save";
            this.bbSave.Id = 2;
            this.bbSave.Name = "bbSave";
            this.bbSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_SaveChanges_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbFromParent,
            this.bbReset,
            this.bbSave});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(250, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 451);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(250, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 451);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(250, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 451);
            // 
            // VehicleCardElmDevComOptCertSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ScrollControl);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "VehicleCardElmDevComOptCertSheet";
            this.Size = new System.Drawing.Size(250, 451);
            this.Text = "Page1ViewTemplate";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.VehicleCardElmDevComOptCertSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.VehicleCardElmDevComOptCertSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.VehicleCardElmDevComOptCertSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIUNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestExpiry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEHC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioImei.Properties)).EndInit();
            this.ScrollControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEngineNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtODBLink1Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtODBLink2Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtESN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDealer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServDealer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSimICCID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadioSimMSISDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bm_TableMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lbl_Make;
        private DevExpress.XtraEditors.LabelControl lbl_Model;
        private DevExpress.XtraEditors.LabelControl lbl_EngineNo;
        private DevExpress.XtraEditors.LabelControl lbl_VIN;
        private DevExpress.XtraEditors.LabelControl lbl_ODBLink1Port;
        private DevExpress.XtraEditors.LabelControl lbl_ODBLink2Port;
        private DevExpress.XtraEditors.LabelControl lbl_ESN;
        private DevExpress.XtraEditors.LabelControl lbl_VIUNo;
        private DevExpress.XtraEditors.LabelControl lbl_TestExpiry;
        private DevExpress.XtraEditors.LabelControl lbl_EHC;
        private DevExpress.XtraEditors.LabelControl lbl_EST;
        private DevExpress.XtraEditors.LabelControl lbl_Dealer;
        private DevExpress.XtraEditors.LabelControl lbl_ServicingDealer;
        private DevExpress.XtraEditors.LabelControl lbl_RadioSerialNo;
        private DevExpress.XtraEditors.LabelControl lbl_RadioImei;
        private DevExpress.XtraEditors.LabelControl lbl_RadioSimICCID;
        private DevExpress.XtraEditors.LabelControl lbl_RadioSimMSISDN;
        private DevExpress.XtraEditors.TextEdit txtMake;
        private DevExpress.XtraEditors.TextEdit txtModel;
        private DevExpress.XtraEditors.ButtonEdit txtODBLink1Port;
        private DevExpress.XtraEditors.ButtonEdit txtODBLink2Port;
        private DevExpress.XtraEditors.ButtonEdit txtESN;
        private DevExpress.XtraEditors.XtraScrollableControl ScrollControl;
        private DevExpress.XtraEditors.ButtonEdit txtEngineNo;
        private DevExpress.XtraEditors.ButtonEdit txtVIN;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit txtVIUNumber;
        private DevExpress.XtraEditors.TextEdit txtTestExpiry;
        private DevExpress.XtraEditors.TextEdit txtEHC;
        private DevExpress.XtraEditors.ButtonEdit txtEST;
        private DevExpress.XtraEditors.ButtonEdit txtDealer;
        private DevExpress.XtraEditors.ButtonEdit txtServDealer;
        private DevExpress.XtraEditors.TextEdit txtRadioSerialNo;
        private DevExpress.XtraEditors.TextEdit txtRadioImei;
        private DevExpress.XtraEditors.ButtonEdit txtRadioSimICCID;
        private DevExpress.XtraEditors.ButtonEdit txtRadioSimMSISDN;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.SimpleButton btn_SaveChanges;
        private DevExpress.XtraBars.PopupMenu bm_TableMenu;
        private DevExpress.XtraBars.BarButtonItem bbFromParent;
        private DevExpress.XtraBars.BarButtonItem bbReset;
        private DevExpress.XtraBars.BarButtonItem bbSave;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
