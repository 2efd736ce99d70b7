namespace LorneDor.UI
{
    partial class AddNewReport
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.TextEdit TbReportName;
        private DevExpress.XtraEditors.SimpleButton btAccept;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.TbReportName = new DevExpress.XtraEditors.TextEdit();
            this.btAccept = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pnFooter = new DevExpress.XtraEditors.PanelControl();
            this.gbOptimization = new DevExpress.XtraEditors.GroupControl();
            this.chkFixedLoadMaps = new DevExpress.XtraEditors.CheckEdit();
            this.chkFixedLoadMapsSilentMode = new DevExpress.XtraEditors.CheckEdit();
            this.lbFixedTripSplitter = new DevExpress.XtraEditors.LabelControl();
            this.chkFixedTripSplitter = new DevExpress.XtraEditors.CheckEdit();
            this.nsFixedTripSplitter = new DevExpress.XtraEditors.SpinEdit();
            this.chkDynTripSplitter = new DevExpress.XtraEditors.CheckEdit();
            this.pnEditParams = new DevExpress.XtraEditors.GroupControl();
            this.chkOptimization = new DevExpress.XtraEditors.CheckEdit();
            this.pnReportName = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.TbReportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFooter)).BeginInit();
            this.pnFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOptimization)).BeginInit();
            this.gbOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedLoadMaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedLoadMapsSilentMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedTripSplitter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nsFixedTripSplitter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDynTripSplitter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEditParams)).BeginInit();
            this.pnEditParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptimization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnReportName)).BeginInit();
            this.pnReportName.SuspendLayout();
            this.SuspendLayout();
            // 
            // TbReportName
            // 
            this.TbReportName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TbReportName.Location = new System.Drawing.Point(12, 25);
            this.TbReportName.Name = "TbReportName";
            this.TbReportName.Size = new System.Drawing.Size(359, 20);
            this.TbReportName.TabIndex = 10;
            this.TbReportName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CallbackKeyPressTbReportName);
            // 
            // btAccept
            // 
            this.btAccept.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btAccept.Location = new System.Drawing.Point(93, 7);
            this.btAccept.Name = "btAccept";
            this.btAccept.Size = new System.Drawing.Size(75, 23);
            this.btAccept.TabIndex = 12;
            this.btAccept.Text = "OK";
            this.btAccept.Click += new System.EventHandler(this.CallbackAcceptChanges);
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(214, 7);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 13;
            this.btClose.Text = "Отмена";
            this.btClose.Click += new System.EventHandler(this.CallbackCloseSave);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "grt";
            this.openFileDialog.Filter = "(*.grf)|*.grf|All Files|*.*";
            // 
            // pnFooter
            // 
            this.pnFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFooter.Controls.Add(this.btAccept);
            this.pnFooter.Controls.Add(this.btClose);
            this.pnFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFooter.Location = new System.Drawing.Point(0, 245);
            this.pnFooter.Name = "pnFooter";
            this.pnFooter.Size = new System.Drawing.Size(383, 37);
            this.pnFooter.TabIndex = 14;
            // 
            // gbOptimization
            // 
            this.gbOptimization.Controls.Add(this.chkFixedLoadMaps);
            this.gbOptimization.Controls.Add(this.chkFixedLoadMapsSilentMode);
            this.gbOptimization.Controls.Add(this.lbFixedTripSplitter);
            this.gbOptimization.Controls.Add(this.chkFixedTripSplitter);
            this.gbOptimization.Controls.Add(this.nsFixedTripSplitter);
            this.gbOptimization.Controls.Add(this.chkDynTripSplitter);
            this.gbOptimization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOptimization.Location = new System.Drawing.Point(0, 106);
            this.gbOptimization.Margin = new System.Windows.Forms.Padding(0);
            this.gbOptimization.MinimumSize = new System.Drawing.Size(0, 50);
            this.gbOptimization.Name = "gbOptimization";
            this.gbOptimization.Size = new System.Drawing.Size(383, 139);
            this.gbOptimization.TabIndex = 15;
            this.gbOptimization.Text = "Оптимизация";
            this.gbOptimization.Visible = false;
            // 
            // chkFixedLoadMaps
            // 
            this.chkFixedLoadMaps.Location = new System.Drawing.Point(12, 92);
            this.chkFixedLoadMaps.Name = "chkFixedLoadMaps";
            this.chkFixedLoadMaps.Properties.Caption = "Строго указать выгрузку карт";
            this.chkFixedLoadMaps.Size = new System.Drawing.Size(359, 19);
            this.chkFixedLoadMaps.TabIndex = 18;
            this.chkFixedLoadMaps.CheckedChanged += new System.EventHandler(this.chkFixedLoadMaps_CheckedChanged);
            // 
            // chkFixedLoadMapsSilentMode
            // 
            this.chkFixedLoadMapsSilentMode.Enabled = false;
            this.chkFixedLoadMapsSilentMode.Location = new System.Drawing.Point(29, 114);
            this.chkFixedLoadMapsSilentMode.Name = "chkFixedLoadMapsSilentMode";
            this.chkFixedLoadMapsSilentMode.Properties.Caption = "Тихий без диалогов режим работы";
            this.chkFixedLoadMapsSilentMode.Size = new System.Drawing.Size(198, 19);
            this.chkFixedLoadMapsSilentMode.TabIndex = 17;
            // 
            // lbFixedTripSplitter
            // 
            this.lbFixedTripSplitter.Enabled = false;
            this.lbFixedTripSplitter.Location = new System.Drawing.Point(29, 68);
            this.lbFixedTripSplitter.Name = "lbFixedTripSplitter";
            this.lbFixedTripSplitter.Size = new System.Drawing.Size(74, 13);
            this.lbFixedTripSplitter.TabIndex = 16;
            this.lbFixedTripSplitter.Text = "Номер столба";
            // 
            // chkFixedTripSplitter
            // 
            this.chkFixedTripSplitter.Location = new System.Drawing.Point(12, 22);
            this.chkFixedTripSplitter.Name = "chkFixedTripSplitter";
            this.chkFixedTripSplitter.Properties.Caption = "Строго указать номер столба рейсов";
            this.chkFixedTripSplitter.Size = new System.Drawing.Size(359, 19);
            this.chkFixedTripSplitter.TabIndex = 17;
            this.chkFixedTripSplitter.CheckedChanged += new System.EventHandler(this.chkOK_CheckedChanged);
            // 
            // nsFixedTripSplitter
            // 
            this.nsFixedTripSplitter.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nsFixedTripSplitter.Enabled = false;
            this.nsFixedTripSplitter.Location = new System.Drawing.Point(126, 65);
            this.nsFixedTripSplitter.Name = "nsFixedTripSplitter";
            this.nsFixedTripSplitter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nsFixedTripSplitter.Properties.IsFloatValue = false;
            this.nsFixedTripSplitter.Properties.Mask.EditMask = "N00";
            this.nsFixedTripSplitter.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nsFixedTripSplitter.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nsFixedTripSplitter.Properties.NullText = "1";
            this.nsFixedTripSplitter.Size = new System.Drawing.Size(45, 20);
            this.nsFixedTripSplitter.TabIndex = 16;
            // 
            // chkDynTripSplitter
            // 
            this.chkDynTripSplitter.Enabled = false;
            this.chkDynTripSplitter.Location = new System.Drawing.Point(29, 44);
            this.chkDynTripSplitter.Name = "chkDynTripSplitter";
            this.chkDynTripSplitter.Properties.Caption = "Получать его динамически (рекомендуется)";
            this.chkDynTripSplitter.Size = new System.Drawing.Size(342, 19);
            this.chkDynTripSplitter.TabIndex = 15;
            this.chkDynTripSplitter.CheckedChanged += new System.EventHandler(this.chkFailed_CheckedChanged);
            // 
            // pnEditParams
            // 
            this.pnEditParams.Controls.Add(this.chkOptimization);
            this.pnEditParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnEditParams.Location = new System.Drawing.Point(0, 56);
            this.pnEditParams.Margin = new System.Windows.Forms.Padding(0);
            this.pnEditParams.MinimumSize = new System.Drawing.Size(0, 50);
            this.pnEditParams.Name = "pnEditParams";
            this.pnEditParams.Size = new System.Drawing.Size(383, 50);
            this.pnEditParams.TabIndex = 16;
            this.pnEditParams.Text = "Параметры отчета";
            this.pnEditParams.Visible = false;
            // 
            // chkOptimization
            // 
            this.chkOptimization.EditValue = true;
            this.chkOptimization.Location = new System.Drawing.Point(12, 25);
            this.chkOptimization.Name = "chkOptimization";
            this.chkOptimization.Properties.Caption = "Оптимизация";
            this.chkOptimization.Size = new System.Drawing.Size(198, 19);
            this.chkOptimization.TabIndex = 17;
            // 
            // pnReportName
            // 
            this.pnReportName.Controls.Add(this.TbReportName);
            this.pnReportName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnReportName.Location = new System.Drawing.Point(0, 0);
            this.pnReportName.Margin = new System.Windows.Forms.Padding(0);
            this.pnReportName.MinimumSize = new System.Drawing.Size(0, 50);
            this.pnReportName.Name = "pnReportName";
            this.pnReportName.Size = new System.Drawing.Size(383, 56);
            this.pnReportName.TabIndex = 17;
            this.pnReportName.Text = "Наименование отчета";
            // 
            // AddNewReport
            // 
            this.AcceptButton = this.btAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(383, 282);
            this.ControlBox = false;
            this.Controls.Add(this.gbOptimization);
            this.Controls.Add(this.pnEditParams);
            this.Controls.Add(this.pnFooter);
            this.Controls.Add(this.pnReportName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddNewReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавление ГОТ";
            this.Load += new System.EventHandler(this.CallBackFormOpening);
            ((System.ComponentModel.ISupportInitialize)(this.TbReportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFooter)).EndInit();
            this.pnFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOptimization)).EndInit();
            this.gbOptimization.ResumeLayout(false);
            this.gbOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedLoadMaps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedLoadMapsSilentMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedTripSplitter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nsFixedTripSplitter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDynTripSplitter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEditParams)).EndInit();
            this.pnEditParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOptimization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnReportName)).EndInit();
            this.pnReportName.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnFooter;
        private DevExpress.XtraEditors.CheckEdit chkDynTripSplitter;
        private DevExpress.XtraEditors.GroupControl gbOptimization;
        private DevExpress.XtraEditors.CheckEdit chkFixedLoadMapsSilentMode;
        private DevExpress.XtraEditors.CheckEdit chkFixedLoadMaps;
        private DevExpress.XtraEditors.LabelControl lbFixedTripSplitter;
        private DevExpress.XtraEditors.CheckEdit chkFixedTripSplitter;
        private DevExpress.XtraEditors.SpinEdit nsFixedTripSplitter;
        private DevExpress.XtraEditors.GroupControl pnEditParams;
        private DevExpress.XtraEditors.CheckEdit chkOptimization;
        private DevExpress.XtraEditors.GroupControl pnReportName;
    }
}
