/*
 * Provides a settings module page for editing a multi-line text. The text box is bound through the
 * inherited binding source bs to its str_ModifiedSheetForSpecimen property. A button clears the
 * text, asking for confirmation only when something would be lost. A link label opens its clicked
 * link through the shell.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
    public class DeviceDataHandlerGrpComOptStagesCaptionSheet : ModuleControl {
        private IContainer components;
        private MemoEdit memoEditTextBox_CaptionSheet;
        private SimpleButton simpleButtonCancel;
        private HyperlinkLabelControl hyperlinkLabelControl_Browse;

        // localizable text
        [Translatable]
        public string captionAreYouSure = "Are you sure you want to remove all edits and enter blank text?";

        public DeviceDataHandlerGrpComOptStagesCaptionSheet() {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            // A null or empty text skips the prompt, so clearing an already blank box never asks.
            bool blank_is_ok = string.IsNullOrEmpty(memoEditTextBox_CaptionSheet.Text);
            if (!blank_is_ok) {
                // Any answer other than Yes leaves the current text untouched.
                if (XtraMessageBox.Show(this, captionAreYouSure, string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    return; // nothing more to do
                }
            }
            // remove all changes and set to an empty string
            memoEditTextBox_CaptionSheet.Text = "";
       }

        private void hyperlinkLabelControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e) {
            try {
                // If launching the link throws, the empty catch skips the next line, so
                // LinkVisited is set only after a successful start.
                Process.Start(e.Link);
                hyperlinkLabelControl_Browse.LinkVisited = true;
            } catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.memoEditTextBox_CaptionSheet = new DevExpress.XtraEditors.MemoEdit();
            this.hyperlinkLabelControl_Browse = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditTextBox_CaptionSheet.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEditTextBox_CaptionSheet
            // 
            this.memoEditTextBox_CaptionSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditTextBox_CaptionSheet.DataBindings.AddRange(new System.Windows.Forms.Binding[] {
            new System.Windows.Forms.Binding("EditValue", this.bs, "str_ModifiedSheetForSpecimen", true)});
            this.memoEditTextBox_CaptionSheet.EditValue = "";
            this.memoEditTextBox_CaptionSheet.Location = new System.Drawing.Point(3, 22);
            this.memoEditTextBox_CaptionSheet.Name = "memoEditTextBox_CaptionSheet";
            this.memoEditTextBox_CaptionSheet.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.memoEditTextBox_CaptionSheet.Properties.Appearance.Options.UseFont = true;
            this.memoEditTextBox_CaptionSheet.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoEditTextBox_CaptionSheet.Properties.WordWrap = false;
            this.memoEditTextBox_CaptionSheet.Size = new System.Drawing.Size(447, 274);
            this.memoEditTextBox_CaptionSheet.TabIndex = 0;
            // 
            // hyperlinkLabelControl_Browse
            // 
            this.hyperlinkLabelControl_Browse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelControl_Browse.Location = new System.Drawing.Point(3, 3);
            this.hyperlinkLabelControl_Browse.Name = "hyperlinkLabelControl_Browse";
            this.hyperlinkLabelControl_Browse.Size = new System.Drawing.Size(94, 13);
            this.hyperlinkLabelControl_Browse.TabIndex = 2;
            this.hyperlinkLabelControl_Browse.Text = "Browse ASTM E2215";
            this.hyperlinkLabelControl_Browse.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hyperlinkLabelControl_HyperlinkClick);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(3, 302);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(108, 23);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "Cancel Changes";
            this.simpleButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DeviceDataHandlerGrpComOptStagesCaptionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hyperlinkLabelControl_Browse);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.memoEditTextBox_CaptionSheet);
            this.Name = "DeviceDataHandlerGrpComOptStagesCaptionSheet";
            this.SettingsGroupIndex = 5;
            this.Size = new System.Drawing.Size(453, 328);
            this.Text = "Edit Text";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditTextBox_CaptionSheet.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
