using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// WaitForm update progress
    /// </summary>
    public class SchemeUpdateWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        #region Fileds

        [Translatable]
        public string str_Caption = "Подготовка к обновлению...";
        [Translatable]
        public string str_Description = "Пожалуйста, подождите";

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraWaitForm.ProgressPanel _progressPanel;
        private TableLayoutPanel _layoutPanel;

        #endregion

        #region Constructors

        public SchemeUpdateWaitForm()
        {
            InitializeComponent();
            _progressPanel.AutoHeight = true;
        }

        #endregion

        #region Methods

        private void WaitFormShown(object sender, System.EventArgs e)
        {
            TranslateExtendersUi.TranslateForm(this);
            
            SetCaption(str_Caption);
            SetDescription(str_Description);
        }

        #endregion

        #region Overrides

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            _progressPanel.Caption = caption;

        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            _progressPanel.Description = description;
        }

        public override void ProcessCommand(System.Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this._progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this._layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _progressPanel
            // 
            this._progressPanel.Location = new System.Drawing.Point(0, 17);
            this._progressPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this._progressPanel.Name = "progressPanel";
            this._progressPanel.Size = new System.Drawing.Size(246, 39);
            this._progressPanel.Caption = "";
            this._progressPanel.Description = "";
            this._progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._progressPanel.ImageHorzOffset = 20;
            this._progressPanel.AppearanceCaption.Options.UseFont = true;
            this._progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this._progressPanel.TabIndex = 0;
            // 
            // _layoutPanel
            // 
            this._layoutPanel.Location = new System.Drawing.Point(0, 0);
            this._layoutPanel.Name = "tableLayoutPanel_Main";
            this._layoutPanel.AutoSize = true;
            this._layoutPanel.ColumnCount = 1;
            this._layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layoutPanel.Padding = new System.Windows.Forms.Padding(0, 14, 0, 14);
            this._layoutPanel.RowCount = 1;
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layoutPanel.Size = new System.Drawing.Size(246, 73);
            this._layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._layoutPanel.BackColor = System.Drawing.Color.Transparent;
            this._layoutPanel.Controls.Add(this._progressPanel, 0, 0);
            this._layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layoutPanel.TabIndex = 1;
            // 
            // WaitForm_Progress
            // 
            this.DoubleBuffered = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(246, 73);
            this.Controls.Add(this._layoutPanel);
            this.Name = "WaitForm_Progress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this._progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._progressPanel.Appearance.Options.UseBackColor = true;
            this._progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 12F);
            this._progressPanel.AppearanceDescription.Options.UseFont = true;
            this._progressPanel.BarAnimationElementThickness = 2;
            this.Load += new System.EventHandler(this.WaitFormShown);
            this._layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
