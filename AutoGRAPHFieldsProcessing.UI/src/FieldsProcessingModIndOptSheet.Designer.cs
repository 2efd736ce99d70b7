using System.ComponentModel;


namespace AutoGRAPHFieldsProcessing.UI
{
   partial class FieldsProcessingModIndOptSheet
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components = null;

      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
      private DevExpress.XtraEditors.ButtonEdit folderPath;
      private DevExpress.XtraEditors.CheckEdit checkEdit1;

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
         this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
         this.folderPath = new DevExpress.XtraEditors.ButtonEdit();
         this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
         ((System.ComponentModel.ISupportInitialize)(this.MyGroupBox)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderPath.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // folderPath
         // 
         this.folderPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.folderPath.Location = new System.Drawing.Point(3, 28);
         this.folderPath.Name = "folderPath";
         this.folderPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.folderPath.Size = new System.Drawing.Size(291, 20);
         this.folderPath.TabIndex = 13;
         this.folderPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.folderPath_ButtonClick);
         // 
         // checkEdit1
         // 
         this.checkEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.checkEdit1.EditValue = true;
         this.checkEdit1.Location = new System.Drawing.Point(3, 3);
         this.checkEdit1.Name = "checkEdit1";
         this.checkEdit1.Properties.Caption = "Save images";
         this.checkEdit1.Size = new System.Drawing.Size(291, 19);
         this.checkEdit1.TabIndex = 14;
         this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
         // 
         // FieldsProcessingModIndOptSheet
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.checkEdit1);
         this.Controls.Add(this.folderPath);
         this.Name = "FieldsProcessingModIndOptSheet";
         this.Size = new System.Drawing.Size(297, 76);
         this.Text = "Fields Processing";
         ((System.ComponentModel.ISupportInitialize)(this.MyGroupBox)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderPath.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
         this.ResumeLayout(false);

      }




      #endregion
   }
}
