/*
 * Lays out a read-only exception view in a single-column table. A caption and a 60-pixel message
 * memo without scroll bars sit above a second caption and a details memo that fills the remaining
 * height and scrolls both ways without word wrap. The two memos are internal so other code in the
 * assembly can fill them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI {
    /// <summary>
    ///     Представляет элемент управления исключением.
    /// </summary>
    public class ExceptionControl : UserControl {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl callStackTitleLabel;
        private DevExpress.XtraEditors.LabelControl messageTitleLabel;
        internal DevExpress.XtraEditors.MemoEdit detailsMemo;
        internal DevExpress.XtraEditors.MemoEdit summaryMemo;

        public ExceptionControl() => InitializeComponent();

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise,
        ///     false.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            tableLayoutPanel = new TableLayoutPanel();
            detailsMemo = new DevExpress.XtraEditors.MemoEdit();
            messageTitleLabel = new DevExpress.XtraEditors.LabelControl();
            callStackTitleLabel = new DevExpress.XtraEditors.LabelControl();
            summaryMemo = new DevExpress.XtraEditors.MemoEdit();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(detailsMemo.Properties)).BeginInit();
            ((ISupportInitialize)(summaryMemo.Properties)).BeginInit();
            SuspendLayout();
            //
            // tableLayoutPanel
            //
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(summaryMemo, 0, 1);
            tableLayoutPanel.Controls.Add(detailsMemo, 0, 3);
            tableLayoutPanel.Controls.Add(callStackTitleLabel, 0, 2);
            tableLayoutPanel.Controls.Add(messageTitleLabel, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(150, 150);
            tableLayoutPanel.TabIndex = 0;
            //
            // uxExceptionCallStack
            //
            detailsMemo.Dock = DockStyle.Fill;
            detailsMemo.Location = new Point(0, 100);
            detailsMemo.Margin = new Padding(0);
            detailsMemo.Name = "uxExceptionCallStack";
            detailsMemo.Properties.ReadOnly = true;
            detailsMemo.Properties.ScrollBars = ScrollBars.Both;
            detailsMemo.Properties.WordWrap = false;
            detailsMemo.Size = new Size(150, 50);
            detailsMemo.TabIndex = 3;
            //
            // uxExceptionMessageTitle
            //
            messageTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            messageTitleLabel.Dock = DockStyle.Fill;
            messageTitleLabel.Location = new Point(0, 0);
            messageTitleLabel.Margin = new Padding(0);
            messageTitleLabel.Name = "uxExceptionMessageTitle";
            messageTitleLabel.Size = new Size(150, 20);
            messageTitleLabel.TabIndex = 0;
            messageTitleLabel.Text = "Сообщение:";
            //
            // uxExceptionCallStackTitle
            //
            callStackTitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            callStackTitleLabel.Dock = DockStyle.Fill;
            callStackTitleLabel.Location = new Point(0, 80);
            callStackTitleLabel.Margin = new Padding(0);
            callStackTitleLabel.Name = "uxExceptionCallStackTitle";
            callStackTitleLabel.Size = new Size(150, 20);
            callStackTitleLabel.TabIndex = 2;
            callStackTitleLabel.Text = "Информация:";
            //
            // uxExceptionMessage
            //
            summaryMemo.Dock = DockStyle.Fill;
            summaryMemo.Location = new Point(0, 20);
            summaryMemo.Margin = new Padding(0, 0, 0, 4);
            summaryMemo.Name = "uxExceptionMessage";
            summaryMemo.Properties.ReadOnly = true;
            summaryMemo.Properties.ScrollBars = ScrollBars.None;
            summaryMemo.Size = new Size(150, 56);
            summaryMemo.TabIndex = 1;
            //
            // ExceptionControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "ExceptionControl";
            tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)(detailsMemo.Properties)).EndInit();
            ((ISupportInitialize)(summaryMemo.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
