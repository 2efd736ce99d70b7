namespace AutoGRAPHMonitor.UI
{
    partial class ModIndSheet
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.MemoEdit txtDescr;
        private DevExpress.XtraEditors.MemoEdit txtCom;
        private DevExpress.XtraEditors.MemoEdit txtPrescribed;
        private DevExpress.XtraEditors.MemoEdit txtArt;
        private DevExpress.XtraLayout.LayoutControlItem lci_txtDescr;
        private DevExpress.XtraLayout.LayoutControlItem lci_txtCom;
        private DevExpress.XtraLayout.TabbedControlGroup tcg;
        private DevExpress.XtraLayout.LayoutControlGroup lcgTxtDescr;
        private DevExpress.XtraLayout.LayoutControlItem lci_txtPrescibed;
        private DevExpress.XtraLayout.LayoutControlItem lci_txtArt;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_Prescribed;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_Art;
        private DevExpress.XtraLayout.LayoutControlGroup lcgLU;
        private System.Windows.Forms.ListView lv_lu;
        private System.Windows.Forms.ColumnHeader ch_label;
        private System.Windows.Forms.ColumnHeader ch_value;
        private DevExpress.XtraLayout.LayoutControlItem lci_lu;
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lv_lu = new System.Windows.Forms.ListView();
            this.ch_label = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ch_value = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.txtDescr = new DevExpress.XtraEditors.MemoEdit();
            this.txtCom = new DevExpress.XtraEditors.MemoEdit();
            this.txtPrescribed = new DevExpress.XtraEditors.MemoEdit();
            this.txtArt = new DevExpress.XtraEditors.MemoEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgLU = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_lu = new DevExpress.XtraLayout.LayoutControlItem();
            this.tcg = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcgTxtDescr = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_txtDescr = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_txtCom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcg_Prescribed = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_txtPrescibed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcg_Art = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_txtArt = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrescribed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgLU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_lu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTxtDescr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtDescr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Prescribed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtPrescibed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Art)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtArt)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.lv_lu);
            this.layoutControl1.Controls.Add(this.txtDescr);
            this.layoutControl1.Controls.Add(this.txtCom);
            this.layoutControl1.Controls.Add(this.txtPrescribed);
            this.layoutControl1.Controls.Add(this.txtArt);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(606, 632);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lv_lu
            // 
            this.lv_lu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_lu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_label,
            this.ch_value});
            this.lv_lu.FullRowSelect = true;
            this.lv_lu.Location = new System.Drawing.Point(5, 426);
            this.lv_lu.Name = "lv_lu";
            this.lv_lu.Size = new System.Drawing.Size(596, 201);
            this.lv_lu.TabIndex = 39;
            this.lv_lu.UseCompatibleStateImageBehavior = false;
            this.lv_lu.View = System.Windows.Forms.View.Details;
            // 
            // ch_label
            // 
            this.ch_label.Text = "Title";
            this.ch_label.Width = 180;
            // 
            // ch_value
            // 
            this.ch_value.Text = "Data";
            this.ch_value.Width = 198;
            // 
            // txtDescr
            // 
            this.txtDescr.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TemplateStatus", true));
            this.txtDescr.Location = new System.Drawing.Point(11, 49);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(584, 153);
            this.txtDescr.StyleController = this.layoutControl1;
            this.txtDescr.TabIndex = 8;
            // 
            // txtCom
            // 
            this.txtCom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TemplateValue", true));
            this.txtCom.Location = new System.Drawing.Point(11, 222);
            this.txtCom.Name = "txtCom";
            this.txtCom.Size = new System.Drawing.Size(584, 170);
            this.txtCom.StyleController = this.layoutControl1;
            this.txtCom.TabIndex = 7;
            // 
            // txtPrescribed
            // 
            this.txtPrescribed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TemplateGFIn", true));
            this.txtPrescribed.Location = new System.Drawing.Point(11, 33);
            this.txtPrescribed.Name = "txtPrescribed";
            this.txtPrescribed.Size = new System.Drawing.Size(584, 359);
            this.txtPrescribed.StyleController = this.layoutControl1;
            this.txtPrescribed.TabIndex = 6;
            this.txtPrescribed.Visible = false;
            // 
            // txtArt
            // 
            this.txtArt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "TemplateGFOut", true));
            this.txtArt.Location = new System.Drawing.Point(11, 33);
            this.txtArt.Name = "txtArt";
            this.txtArt.Size = new System.Drawing.Size(584, 359);
            this.txtArt.StyleController = this.layoutControl1;
            this.txtArt.TabIndex = 4;
            this.txtArt.Visible = false;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgLU,
            this.tcg});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(606, 632);
            this.Root.TextVisible = false;
            // 
            // lcgLU
            // 
            this.lcgLU.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_lu});
            this.lcgLU.Location = new System.Drawing.Point(0, 403);
            this.lcgLU.Name = "lcgLU";
            this.lcgLU.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgLU.Size = new System.Drawing.Size(606, 229);
            this.lcgLU.Text = "Prescribed values";
            // 
            // lci_lu
            // 
            this.lci_lu.Control = this.lv_lu;
            this.lci_lu.Location = new System.Drawing.Point(0, 0);
            this.lci_lu.Name = "lci_lu";
            this.lci_lu.Size = new System.Drawing.Size(600, 205);
            this.lci_lu.TextSize = new System.Drawing.Size(0, 0);
            this.lci_lu.TextVisible = false;
            // 
            // tcg
            // 
            this.tcg.Location = new System.Drawing.Point(0, 0);
            this.tcg.Name = "tcg";
            this.tcg.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.tcg.SelectedTabPage = this.lcgTxtDescr;
            this.tcg.SelectedTabPageIndex = 0;
            this.tcg.Size = new System.Drawing.Size(606, 403);
            this.tcg.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgTxtDescr,
            this.lcg_Prescribed,
            this.lcg_Art});
            // 
            // lcgTxtDescr
            // 
            this.lcgTxtDescr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_txtCom,
            this.lci_txtDescr});
            this.lcgTxtDescr.Location = new System.Drawing.Point(0, 0);
            this.lcgTxtDescr.Name = "lcgTxtDescr";
            this.lcgTxtDescr.Size = new System.Drawing.Size(588, 363);
            this.lcgTxtDescr.Text = "Description";
            // 
            // lci_txtDescr
            // 
            this.lci_txtDescr.Control = this.txtDescr;
            this.lci_txtDescr.Location = new System.Drawing.Point(0, 0);
            this.lci_txtDescr.MinSize = new System.Drawing.Size(152, 36);
            this.lci_txtDescr.Name = "lci_txtDescr";
            this.lci_txtDescr.Size = new System.Drawing.Size(588, 173);
            this.lci_txtDescr.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lci_txtDescr.Text = "Descriptive memo";
            this.lci_txtDescr.TextLocation = DevExpress.Utils.Locations.Top;
            this.lci_txtDescr.TextSize = new System.Drawing.Size(40, 13);
            // 
            // lci_txtCom
            // 
            this.lci_txtCom.Control = this.txtCom;
            this.lci_txtCom.Location = new System.Drawing.Point(0, 173);
            this.lci_txtCom.MinSize = new System.Drawing.Size(152, 36);
            this.lci_txtCom.Name = "lci_txtCom";
            this.lci_txtCom.Size = new System.Drawing.Size(588, 190);
            this.lci_txtCom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lci_txtCom.Text = "Comments";
            this.lci_txtCom.TextLocation = DevExpress.Utils.Locations.Top;
            this.lci_txtCom.TextSize = new System.Drawing.Size(40, 13);
            // 
            // lcg_Prescribed
            // 
            this.lcg_Prescribed.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_txtPrescibed});
            this.lcg_Prescribed.Location = new System.Drawing.Point(0, 0);
            this.lcg_Prescribed.Name = "lcg_Prescribed";
            this.lcg_Prescribed.Size = new System.Drawing.Size(588, 363);
            this.lcg_Prescribed.Text = "Prescribed";
            // 
            // lci_txtPrescibed
            // 
            this.lci_txtPrescibed.Control = this.txtPrescribed;
            this.lci_txtPrescibed.Location = new System.Drawing.Point(0, 0);
            this.lci_txtPrescibed.MinSize = new System.Drawing.Size(152, 36);
            this.lci_txtPrescibed.Name = "lci_txtPrescibed";
            this.lci_txtPrescibed.Size = new System.Drawing.Size(588, 363);
            this.lci_txtPrescibed.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lci_txtPrescibed.TextLocation = DevExpress.Utils.Locations.Top;
            this.lci_txtPrescibed.TextSize = new System.Drawing.Size(0, 0);
            this.lci_txtPrescibed.TextVisible = false;
            // 
            // lcg_Art
            // 
            this.lcg_Art.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_txtArt});
            this.lcg_Art.Location = new System.Drawing.Point(0, 0);
            this.lcg_Art.Name = "lcg_Art";
            this.lcg_Art.Size = new System.Drawing.Size(588, 363);
            this.lcg_Art.Text = "WorkArticle";
            // 
            // lci_txtArt
            // 
            this.lci_txtArt.Control = this.txtArt;
            this.lci_txtArt.Location = new System.Drawing.Point(0, 0);
            this.lci_txtArt.MinSize = new System.Drawing.Size(152, 36);
            this.lci_txtArt.Name = "lci_txtArt";
            this.lci_txtArt.Size = new System.Drawing.Size(588, 363);
            this.lci_txtArt.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lci_txtArt.TextLocation = DevExpress.Utils.Locations.Top;
            this.lci_txtArt.TextSize = new System.Drawing.Size(0, 0);
            this.lci_txtArt.TextVisible = false;
            // 
            // ModIndSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ModIndSheet";
            this.Size = new System.Drawing.Size(606, 632);
            this.Text = "Individual sheet";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.modIndSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.modIndSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.modIndSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrescribed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgLU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_lu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTxtDescr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtDescr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Prescribed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtPrescibed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_Art)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_txtArt)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
