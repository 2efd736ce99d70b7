/*
 * Dialog that hosts a GroupEditingPropertiesControl for editing one group's properties. The
 * constructor hands the shell, element type, id, registry property and optional tab name to the
 * control, and keeps the property's name for the caption. If ViewSettings is set before Load, the
 * form restores its saved size and tab on Load and writes them back when closing. OK saves through
 * the control; both buttons carry a DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;

#pragma warning disable 618

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
  public partial class GroupEditingPropertiesForm : DevExpress.XtraEditors.XtraForm
  {
    private readonly string _name;
    public bool PropsChanged;
    private ViewSettings _viewSettings;

    public ViewSettings ViewSettings
    {
      get => _viewSettings;
      // Forwarding to the embedded control lets form and control share one settings object.
      set
      {
        _viewSettings = value;
        gepcGroupProperties.ViewSettings = _viewSettings;
      }
    }

    [Translatable] public string StrGroupEdit = "Редактировать группу";

    [Obsolete("Use constructor with parameters")]
    public GroupEditingPropertiesForm()
    {
      InitializeComponent();
    }

    internal GroupEditingPropertiesForm(IAutoGRAPHShell ret, ElementType elType, Guid Id, RegistryProperty rp,
      string tabPageName = null)
    {
      // Set before InitializeComponent; Shown later builds the caption from it, replacing the
      // designer's Text.
      StrGroupEdit = "Редактирование группы";
      InitializeComponent();
      gepcGroupProperties.Initialize(ret, elType, Id, rp, tabPageName);
      _name = rp.name;
    }


    private void GroupEditingPropertiesControl_Load(object sender, EventArgs e)
    {
      if (ViewSettings != null)
      {
        var formSize = ViewSettings.GroupEditingFormSize;
        // An empty saved size keeps the designer size (client 784x411, minimum 800x450).
        if (!formSize.IsEmpty)
          Size = ViewSettings.GroupEditingFormSize;
        gepcGroupProperties.SelectedTabPageIndex = ViewSettings.GroupEditingSelectedTabIndex;
      }

      // Centering after the resize keeps a restored size centred on the parent.
      CenterToParent();
    }

    private void GroupEditingPropertiesForm_Shown(object sender, EventArgs e)
    {
      Text = StrGroupEdit + " " + _name;
    }

    private void GroupEditingPropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Runs on every close, including Cancel, so size and tab persist either way.
      if (ViewSettings != null)
        ViewSettings.GroupEditingFormSize = Size;
      if (ViewSettings != null)
        ViewSettings.GroupEditingSelectedTabIndex = gepcGroupProperties.SelectedTabPageIndex;
    }

    private void ButOk_Click(object sender, EventArgs e)
    {
      Save();
    }

    /// <summary>
    /// Virtual so derived forms can change saving; after it returns, butOk's DialogResult.OK ends
    /// the dialog.
    /// </summary>
    protected virtual void Save()
    {
      gepcGroupProperties.Save();
    }

    private void ButCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      riteImageBoolean2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      buttonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      riteImageBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      riteImageBoolean1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      butOk = new DevExpress.XtraEditors.SimpleButton();
      butCancel = new DevExpress.XtraEditors.SimpleButton();
      gepcGroupProperties = new GroupEditingPropertiesControl();
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean2).BeginInit();
      ((System.ComponentModel.ISupportInitialize)buttonEdit1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean).BeginInit();
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean1).BeginInit();
      SuspendLayout();
      // 
      // riteImageBoolean2
      // 
      riteImageBoolean2.AutoHeight = false;
      riteImageBoolean2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
      riteImageBoolean2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
      riteImageBoolean2.Name = "riteImageBoolean2";
      // 
      // buttonEdit1
      // 
      buttonEdit1.AllowNullInput = DefaultBoolean.False;
      buttonEdit1.AutoHeight = false;
      buttonEdit1.Name = "buttonEdit1";
      buttonEdit1.ReadOnly = true;
      // 
      // beiImageBoolean
      // 
      riteImageBoolean.AutoHeight = false;
      riteImageBoolean.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
      riteImageBoolean.Name = "beiImageBoolean";
      // 
      // beiImageBoolean1
      // 
      riteImageBoolean1.AutoHeight = false;
      riteImageBoolean1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
      riteImageBoolean1.Name = "beiImageBoolean1";
      // 
      // butOk
      // 
      butOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      butOk.Location = new System.Drawing.Point(621, 379);
      butOk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
      butOk.Name = "butOk";
      butOk.Size = new System.Drawing.Size(75, 23);
      butOk.TabIndex = 1;
      butOk.Text = "ОК";
      butOk.Click += ButOk_Click;
      // 
      // butCancel
      // 
      butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      butCancel.Location = new System.Drawing.Point(700, 379);
      butCancel.Margin = new System.Windows.Forms.Padding(0);
      butCancel.Name = "butCancel";
      butCancel.Size = new System.Drawing.Size(75, 23);
      butCancel.TabIndex = 2;
      butCancel.Text = "Отмена";
      butCancel.Click += ButCancel_Click;
      // 
      // gepcGroupProperties
      // 
      gepcGroupProperties.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      gepcGroupProperties.Location = new System.Drawing.Point(3, 3);
      gepcGroupProperties.Name = "gepcGroupProperties";
      gepcGroupProperties.SelectedTabPageIndex = 0;
      gepcGroupProperties.Size = new System.Drawing.Size(778, 376);
      gepcGroupProperties.TabIndex = 3;
      gepcGroupProperties.ViewSettings = null;
      // 
      // GroupEditingPropertiesForm
      // 
      AcceptButton = butOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(784, 411);
      Controls.Add(gepcGroupProperties);
      Controls.Add(butCancel);
      Controls.Add(butOk);
      MinimizeBox = false;
      MinimumSize = new System.Drawing.Size(800, 450);
      Name = "PropsEditGROUPform";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Редактирование группы";
      FormClosing += GroupEditingPropertiesForm_FormClosing;
      Load += GroupEditingPropertiesControl_Load;
      Shown += GroupEditingPropertiesForm_Shown;
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean2).EndInit();
      ((System.ComponentModel.ISupportInitialize)buttonEdit1).EndInit();
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean).EndInit();
      ((System.ComponentModel.ISupportInitialize)riteImageBoolean1).EndInit();
      ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riteImageBoolean;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riteImageBoolean1;
    private DevExpress.XtraEditors.SimpleButton butOk;
    private DevExpress.XtraEditors.SimpleButton butCancel;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riteImageBoolean2;
    private GroupEditingPropertiesControl gepcGroupProperties;
  }
}
