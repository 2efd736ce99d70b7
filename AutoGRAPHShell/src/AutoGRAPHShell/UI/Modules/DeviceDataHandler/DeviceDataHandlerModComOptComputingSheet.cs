/*
 * Builds a computing-sheet options panel: three check boxes and a row spinner, each bound through
 * the inherited binding source bs to a property of the bound object, so edits write back to that
 * object.
 */
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public class DeviceDataHandlerModComOptComputingSheet : ModuleControl
  {

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.CheckEdit ckTitles;
    private DevExpress.XtraEditors.SpinEdit spnRows;
    private DevExpress.XtraEditors.LabelControl lblRows;
    private DevExpress.XtraEditors.CheckEdit ckUnits;
    private DevExpress.XtraEditors.CheckEdit ckFunctions;

    public DeviceDataHandlerModComOptComputingSheet()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The BeginInit and EndInit calls bracket the setup, so the settings apply together at
    /// EndInit; the row spinner is capped at 2880.
    /// </summary>
    private void InitializeComponent()
    {
            ckTitles = new DevExpress.XtraEditors.CheckEdit();
            ckUnits = new DevExpress.XtraEditors.CheckEdit();
            spnRows = new DevExpress.XtraEditors.SpinEdit();
            lblRows = new DevExpress.XtraEditors.LabelControl();
            ckFunctions = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ckTitles.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ckUnits.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spnRows.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ckFunctions.Properties).BeginInit();
            SuspendLayout();
            // 
            // ckTitles
            // 
            ckTitles.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, StringDecoder.DecodeString("", 62542), true));
            ckTitles.Dock = DockStyle.Top;
            ckTitles.Location = new System.Drawing.Point(0, 0);
            ckTitles.Margin = new Padding(0, 0, 0, 5);
            ckTitles.Name = "ckTitles";
            ckTitles.Properties.Caption = "Add titles to columns";
            ckTitles.Size = new System.Drawing.Size(360, 19);
            ckTitles.TabIndex = 0;
            // 
            // ckUnits
            // 
            ckUnits.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "EnableUnitsInComputingSheet", true));
            ckUnits.Dock = DockStyle.Top;
            ckUnits.Location = new System.Drawing.Point(0, 19);
            ckUnits.Margin = new Padding(0, 0, 0, 5);
            ckUnits.Name = "ckUnits";
            ckUnits.Properties.Caption = "Add units to columns";
            ckUnits.Size = new System.Drawing.Size(360, 19);
            ckUnits.TabIndex = 1;
            // 
            // spnRows
            // 
            spnRows.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            spnRows.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "FirstDataRowIndexInComputingSheet", true));
            spnRows.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spnRows.Location = new System.Drawing.Point(288, 57);
            spnRows.Margin = new Padding(0);
            spnRows.Name = "spnRows";
            spnRows.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            spnRows.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            spnRows.Properties.Mask.EditMask = StringDecoder.DecodeString("", 63452);
            spnRows.Properties.Mask.UseMaskAsDisplayFormat = true;
            spnRows.Properties.MaxValue = new decimal(new int[] { 2880, 0, 0, 0 });
            spnRows.Size = new System.Drawing.Size(72, 20);
            spnRows.TabIndex = 4;
            // 
            // lblRows
            // 
      lblRows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      lblRows.AutoSizeMode = LabelAutoSizeMode.None;
            lblRows.Location = new System.Drawing.Point(0, 57);
            lblRows.Margin = new Padding(0);
            lblRows.Name = "lblRows";
            lblRows.Size = new System.Drawing.Size(288, 20);
            lblRows.TabIndex = 3;
            lblRows.Text = "Put data starting at row";
            // 
            // ckFunctions
            // 
            ckFunctions.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "EnableToRetainConsumptionFunctions", true));
            ckFunctions.Dock = DockStyle.Top;
            ckFunctions.Location = new System.Drawing.Point(0, 38);
            ckFunctions.Margin = new Padding(0, 0, 0, 5);
            ckFunctions.Name = "ckFunctions";
            ckFunctions.Properties.Caption = "Export with consumption functions";
            ckFunctions.Size = new System.Drawing.Size(360, 19);
            ckFunctions.TabIndex = 2;
            // 
            // DeviceDataHandlerModComOptComputingSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(ckFunctions);
            Controls.Add(ckUnits);
            Controls.Add(ckTitles);
            Controls.Add(spnRows);
            Controls.Add(lblRows);
            Name = "DeviceDataHandlerModComOptComputingSheet";
            Size = new System.Drawing.Size(360, 231);
            Text = "Computing sheet";
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)ckTitles.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ckUnits.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spnRows.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ckFunctions.Properties).EndInit();
            ResumeLayout(false);
    }
  }

}
