using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell;
using AutoGRAPHShell.Modules.DeviceDataHandler;


namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
   /// <summary>
   /// This control works along with <see cref="AGInterfaces.UI.ModuleSettingsForm"/> to edit a <see cref="AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings"/> object.
   /// </summary>
   public class DeviceDataHandlerModComOptAreaPrmsSheet : ModuleControl
   {
      /// <summary>
      /// Creates a new instance of <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/>.
      /// </summary>
      public DeviceDataHandlerModComOptAreaPrmsSheet()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private void InitializeComponent()
      {
         this.areasFolderEditor = new DevExpress.XtraEditors.ButtonEdit();
         this.areasFolderLabel = new DevExpress.XtraEditors.LabelControl();
         this.areasFolderDlg = new System.Windows.Forms.FolderBrowserDialog();
         this.relativePartLabel = new DevExpress.XtraEditors.LabelControl();
         this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.HandleSetControlSettings);
         this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.HandleGetControlSettings);
         ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.areasFolderEditor.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // areasFolderEditor
         // 
         this.areasFolderEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.areasFolderEditor.Location = new System.Drawing.Point(0, 24);
         this.areasFolderEditor.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
         this.areasFolderEditor.Name = "areasFolderEditor";
         this.areasFolderEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.areasFolderEditor.Size = new System.Drawing.Size(476, 20);
         this.areasFolderEditor.TabIndex = 1;
         this.areasFolderEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleAreasFolderClick);
         this.areasFolderEditor.EditValueChanged += new System.EventHandler(this.HandlePossRelativeChanged);
         // 
         // areasFolderLabel
         // 
         this.areasFolderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.areasFolderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.areasFolderLabel.Location = new System.Drawing.Point(0, 0);
         this.areasFolderLabel.Margin = new System.Windows.Forms.Padding(0);
         this.areasFolderLabel.Name = "areasFolderLabel";
         this.areasFolderLabel.Size = new System.Drawing.Size(476, 20);
         this.areasFolderLabel.TabIndex = 0;
         this.areasFolderLabel.Text = "Areas settings location";
         // 
         // relativePartLabel
         // 
         this.relativePartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.relativePartLabel.Appearance.Font = new System.Drawing.Font(StringDecoder.DecodeString("", 63270), 7F);
         this.relativePartLabel.Appearance.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource101;
         this.relativePartLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.relativePartLabel.Appearance.Options.UseFont = true;
         this.relativePartLabel.Appearance.Options.UseImage = true;
         this.relativePartLabel.Appearance.Options.UseImageAlign = true;
         this.relativePartLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.relativePartLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
         this.relativePartLabel.Location = new System.Drawing.Point(0, 48);
         this.relativePartLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
         this.relativePartLabel.Name = "relativePartLabel";
         this.relativePartLabel.Size = new System.Drawing.Size(476, 20);
         this.relativePartLabel.TabIndex = 3;
         this.relativePartLabel.ToolTip = "The path selected is relative to the location of the device.";
         // 
         // DeviceDataHandlerModComOptAreaPrmsSheet
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.relativePartLabel);
         this.Controls.Add(this.areasFolderEditor);
         this.Controls.Add(this.areasFolderLabel);
         this.Name = "BinMan901OptLoadsheet";
         this.SettingsGroupIndex = 4;
         this.Size = new System.Drawing.Size(476, 100);
         this.Text = StringDecoder.DecodeString("", 59328);
         ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.areasFolderEditor.Properties)).EndInit();
         this.ResumeLayout(false);
      }
      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private DevExpress.XtraEditors.ButtonEdit areasFolderEditor;
      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private DevExpress.XtraEditors.LabelControl areasFolderLabel;
      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private System.Windows.Forms.FolderBrowserDialog areasFolderDlg;
      /// <summary>
      /// Part of the <see cref="DeviceDataHandlerModComOptAreaPrmsSheet"/> design
      /// </summary>
      private DevExpress.XtraEditors.LabelControl relativePartLabel;

      /// <summary>
      /// Translatable prefix of the relative path hint
      /// </summary>
      [Translatable]
      public string str_RelativeTo = "Relative to: ";

      /// <summary>
      /// The host
      /// </summary>
      private IAutoGRAPHShell shellProvider;

      /// <summary>
      /// The user root folder. Cached to allow modules to supply settings
      /// </summary>
      private string userRootFolder;

      /// <summary>
      /// Event handler for the SetControlSettings event.
      /// </summary>
      /// <param name="sender">The object raising the event</param>
      /// <param name="e">The <see cref="ControlSettingsEventArgs"/> event data</param>
      private void HandleSetControlSettings(object sender, ControlSettingsEventArgs e)
      {
         ModComSettings settings = e.SettingsObject as ModComSettings;
         if (settings == null)
            return;

         // Store the areas folder
         settings.areasFolder = e.ShellProvider.GetRelativeFileName(userRootFolder, areasFolderEditor.Text, true);
      }

      /// <summary>
      /// Event handler for the GetControlSettings event.
      /// </summary>
      /// <param name="sender">The object raising the event</param>
      /// <param name="e">The <see cref="ControlSettingsEventArgs"/> event data</param>
      private void HandleGetControlSettings(object sender, ControlSettingsEventArgs e)
      {
         ModComSettings settings = e.SettingsObject as ModComSettings;
         if (null == settings || null == e || null == e.ShellProvider)
            return;

         // Cache the host
         shellProvider = e.ShellProvider;

         userRootFolder = e.ShellProvider.UserDataFolder;

         // Show the areas folder
         areasFolderEditor.Text = e.ShellProvider.GetAbsoluteFileName(userRootFolder, settings.areasFolder, false);

         relativePartLabel.Text = str_RelativeTo + StringDecoder.DecodeString("", 60731) + userRootFolder;
      }

      /// <summary>
      /// Event handler for the <see cref="DevExpress.XtraEditors.ButtonEdit.ButtonClick"/> event raised by
      /// the <see cref="areasFolderEditor"/> control.
      /// </summary>
      /// <param name="sender">The object raising the event</param>
      /// <param name="e">The event data</param>
      private void HandleAreasFolderClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         string absolutePath = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);

         if (!string.IsNullOrWhiteSpace(absolutePath))
            areasFolderDlg.SelectedPath = absolutePath;
         else
            areasFolderDlg.SelectedPath = userRootFolder;

         try
         {
            // Browse for a directory
            if (areasFolderDlg.ShowDialog(this) == DialogResult.OK)
            {
               // Chek if the selected directory is different
               if (0 != String.Compare(absolutePath, areasFolderDlg.SelectedPath, true))
               {
                  ((ButtonEdit)sender).Text = areasFolderDlg.SelectedPath;
               }
            }
         }
         catch
         {
            // Just ignore this possibility
         }

      }
      /// <summary>
      /// Event handler for the <see cref="DevExpress.XtraEditors.BaseEdit.EditValueChanged"/> event raised by
      /// the <see cref="areasFolderEditor"/> control.
      /// </summary>
      /// <param name="sender">The object raising the event</param>
      /// <param name="e">The event data</param>
      private void HandlePossRelativeChanged(object sender, EventArgs e)
      {
         HandlePossRelativeChanged();
      }

      /// <summary>
      /// Shows the relative path hint when the selected folder lies outside the user root folder
      /// </summary>
      private void HandlePossRelativeChanged()
      {
         var possRelativeText = shellProvider.GetRelativeFileName(userRootFolder, areasFolderEditor.Text, true);
         relativePartLabel.Visible = possRelativeText != null && possRelativeText.StartsWith("..");
      }

      /// <summary>
      /// <see cref="IDisposable.Dispose"/>
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

   }
}
