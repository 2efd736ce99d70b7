using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.UI;

namespace VeldaRel.UI
{
    partial class ChatModIndOptPathsSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.historyFolderTextEdit = new ButtonEdit();
            this.labelControl2 = new LabelControl();
            this.filesFolderTextEdit = new ButtonEdit();
            this.folderBrowserDialog = new FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)( this.bs )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( this.historyFolderTextEdit.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( this.filesFolderTextEdit.Properties )).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point( 3, 3 );
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size( 159, 13 );
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "History folder";
            // 
            // historyFolderTextEdit
            // 
            this.historyFolderTextEdit.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.historyFolderTextEdit.Location = new System.Drawing.Point( 3, 23 );
            this.historyFolderTextEdit.Name = "historyFolderTextEdit";
            this.historyFolderTextEdit.Properties.Buttons.AddRange( new EditorButton[] {
            new EditorButton()} );
            this.historyFolderTextEdit.Size = new System.Drawing.Size( 341, 20 );
            this.historyFolderTextEdit.TabIndex = 1;
            this.historyFolderTextEdit.ButtonClick += new ButtonPressedEventHandler( this.FolderButtonEditClick );
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point( 3, 49 );
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size( 131, 13 );
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Files folder";
            // 
            // filesFolderTextEdit
            // 
            this.filesFolderTextEdit.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.filesFolderTextEdit.Location = new System.Drawing.Point( 3, 68 );
            this.filesFolderTextEdit.Name = "filesFolderTextEdit";
            this.filesFolderTextEdit.Properties.Buttons.AddRange( new EditorButton[] {
            new EditorButton()} );
            this.filesFolderTextEdit.Size = new System.Drawing.Size( 341, 20 );
            this.filesFolderTextEdit.TabIndex = 3;
            this.filesFolderTextEdit.ButtonClick += new ButtonPressedEventHandler( this.FolderButtonEditClick );
            // 
            // ChatModIndOptPathsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.filesFolderTextEdit );
            this.Controls.Add( this.labelControl2 );
            this.Controls.Add( this.historyFolderTextEdit );
            this.Controls.Add( this.labelControl1 );
            this.Name = "ChatModIndOptPathsSheet";
            this.Size = new System.Drawing.Size( 347, 113 );
            this.Text = "Paths";
            this.GetControlSettings += new ControlSettingsEventHandler( this.GetControlSettingsHandler );

            this.SetControlSettings += new ControlSettingsEventHandler( this.SetControlSettingsHandler );
            ( (System.ComponentModel.ISupportInitialize)( this.bs ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.historyFolderTextEdit.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.filesFolderTextEdit.Properties ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private LabelControl labelControl1;
        private ButtonEdit historyFolderTextEdit;
        private LabelControl labelControl2;
        private ButtonEdit filesFolderTextEdit;
        private FolderBrowserDialog folderBrowserDialog;
    }
}
