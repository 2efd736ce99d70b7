using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderGrpIndOptSortSheet
    {        
        private System.ComponentModel.IContainer components;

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
            this.checkEditSortData = new DevExpress.XtraEditors.CheckEdit();            
            this.simpleButtonForceSort = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortData.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditSortData
            // 
            this.checkEditSortData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditSortData.Location = new System.Drawing.Point(0, 3);
            this.checkEditSortData.Name = "checkEditSortData";            
            this.checkEditSortData.Properties.Caption = "Automatically sort data";            
            this.checkEditSortData.Size = new System.Drawing.Size(249, 19);
            this.checkEditSortData.TabIndex = 0;
            this.checkEditSortData.CheckedChanged += new System.EventHandler(this.checkEditSortData_CheckedChanged);
            // 
            // simpleButtonForceSort
            // 
            this.simpleButtonForceSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonForceSort.Location = new System.Drawing.Point(255, 1);
            this.simpleButtonForceSort.Name = "simpleButtonForceSort";
            this.simpleButtonForceSort.Size = new System.Drawing.Size(115, 23);
            this.simpleButtonForceSort.TabIndex = 1;
            this.simpleButtonForceSort.Text = "Sort data now...";
            this.simpleButtonForceSort.Click += new System.EventHandler(this.OnlineDeviceProviderGrpIndOptSortSheet_Load);
            // 
            // OnlineDeviceProviderGrpIndOptSortSheet
            // 
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderGrpIndOptSortSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonForceSort);
            this.Controls.Add(this.checkEditSortData);            
            this.Name = "OnlineDeviceProviderGrpIndOptSortSheet";
            this.Size = new System.Drawing.Size(370, 39);
            this.Text = "Sorting Options";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortData.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditSortData;        
        private DevExpress.XtraEditors.SimpleButton simpleButtonForceSort;
    }
}
