/*
 * Implements a small dialog for adding or editing a band (group) caption that can hold a separate
 * text per locale. The parameterless constructor starts add mode with a fresh store seeded with
 * five default strings. The other constructor starts edit mode on a store built from the caller's
 * caption. Edits go into the working StoreMultiCaption either by typing or through the ellipsis
 * caption editor. Only the OK button publishes the working store to BandMultiCaption and sets
 * IsOK, which the caller reads after the dialog closes.
 */
using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.TripsSelector {
  public class AddNewBand : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Result handed back to the caller. In add mode it stays null unless OK is pressed, because
    /// only ok_Click and the edit constructor assign it.
    /// </summary>
    public AGInterfaces.StoreMultiCaption BandMultiCaption;
    /// <summary>
    /// Working store that all edits go into while the dialog is open. In edit mode it is a new
    /// StoreMultiCaption built from BandMultiCaption, so the caller's object is not the one being
    /// edited.
    /// </summary>
    private AGInterfaces.StoreMultiCaption StoreMultiCaption;

    private const string Caption = "Caption";
    private const string Sub_Caption = "Заголовок";
    private const string Head_Caption = "标题";
    private const string Heading_Caption = "Záhlaví";
    private const string Header_Caption = "Başlıq";

    /// <summary>
    /// Set true only in ok_Click. Cancel, Esc or closing the window leave it false.
    /// </summary>
    public bool IsOK;
    /// <summary>
    /// Fixed by the constructor that ran: ft_Add for the parameterless one, ft_Edit for the other.
    /// Load turns it into button and title text.
    /// </summary>
    private readonly FormType formType;

    public AddNewBand() {
      InitializeComponent();
      if (DesignMode) return;
      formType = FormType.ft_Add;
      if (StoreMultiCaption == null) {
        StoreMultiCaption = new AGInterfaces.StoreMultiCaption();
        StoreMultiCaption.IndividualCaption = Caption;
        StoreMultiCaption.UseIndividualCaption = true;
        StoreMultiCaption.SetDefaultByName(Caption, Sub_Caption, Head_Caption, Heading_Caption, Header_Caption);
      }
    }

    /// <summary>
    /// A null BandMultiCaption is replaced with an empty store, so the working copy below is always
    /// built from a non-null source.
    /// </summary>
    public AddNewBand(AGInterfaces.StoreMultiCaption BandMultiCaption, string DefaultCaption, string DefaultSubCaption) {
      InitializeComponent();
      if (DesignMode) return;
      defCaption = DefaultCaption;
      defSubCaption = DefaultSubCaption;
      this.BandMultiCaption = (BandMultiCaption == null) ? new AGInterfaces.StoreMultiCaption() : BandMultiCaption;
      formType = FormType.ft_Edit;
      StoreMultiCaption = new AGInterfaces.StoreMultiCaption(this.BandMultiCaption);
    }

    /// <summary>
    /// текущая надпись
    /// </summary>
    public string BandText {
      // Each access resolves ILocale from the container's current scope. Reads and writes
      // therefore target the locale active at that moment, keyed by defCaption and defSubCaption.
      get { return StoreMultiCaption.get(defCaption, defSubCaption, DryIoc.Resolver.Resolve<AGInterfaces.ILocale>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope)).Locale); }
      set { StoreMultiCaption.set(defCaption, defSubCaption, value, DryIoc.Resolver.Resolve<AGInterfaces.ILocale>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope)).Locale); }
    }

    public sealed override string Text {
      get { return base.Text; }
      set { base.Text = value; }
    }

    /// <summary>
    /// Write-only. Setting it chooses the button and window texts; ft_Add gives the Add strings,
    /// and any other value gives the Save and Edit strings.
    /// </summary>
    private FormType formType2 {
      set {
        simpleButton2.Text = (value != FormType.ft_Add) ? str_Save : str_Add;
        Text = (value != FormType.ft_Add) ? str_EditGroup : str_AddGroup;
      }
    }

    [AGInterfaces.Translatable]
    public string str_AddGroup = "Добавить группу";
    [AGInterfaces.Translatable]
    public string str_EditGroup = "Редактировать группу";
    [AGInterfaces.Translatable]
    public string str_Add = "Добавить";
    [AGInterfaces.Translatable]
    public string str_Save = "Сохранить";
    /// <summary>
    /// Key pair passed to every get and set on the store. It stays empty in add mode because only
    /// the edit constructor assigns it.
    /// </summary>
    public string defCaption = string.Empty;
    public string defSubCaption = string.Empty;

    private void AddNewBand_Load(object sender, System.EventArgs e) {
      // Applied in Load rather than in the constructor, so values assigned to the public str_
      // fields after construction still take effect.
      formType2 = formType;
      buttonEdit1.Text = StoreMultiCaption.get(defCaption, defSubCaption, DryIoc.Resolver.Resolve<AGInterfaces.ILocale>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope)).Locale);
    }

    private void ok_Click(object sender, EventArgs e) {
      BandMultiCaption = StoreMultiCaption;
      this.Close();
      IsOK = true;
    }

    private void cancel_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void buttonEdit1_TextChanged(object sender, EventArgs e) {
      // Wired to EditValueChanged, so every change of the editor's value is written into the
      // working store for the current locale.
      BandText = buttonEdit1.Text;
    }

    private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      // The full caption editor works on a StagesMultiCaption loaded from the working store. The
      // store is replaced only if that editor reports a change, so closing it without edits leaves
      // the store untouched.
      var stageMultiCaption = new AutoGRAPHShell.UI.Modules.StagesViewer.StagesMultiCaption(defCaption, defSubCaption);
      stageMultiCaption.LoadMultiCaption(StoreMultiCaption);

      var fm = new ConstructorEditCaptionForm { headerDesignMode = true, RightToLeft = this.RightToLeft };
      AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(fm);
      fm.multiCaption = stageMultiCaption;
      fm.ShowDialog(this);

      bool m = fm.modified;
      if (m) {
        StoreMultiCaption = stageMultiCaption.CreateStore();
        buttonEdit1.Text = stageMultiCaption.Caption;
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Enter triggers simpleButton2 (ok_Click) through AcceptButton. Esc triggers simpleButton1,
    /// the cancel button, through CancelButton and its DialogResult.
    /// </summary>
    private void InitializeComponent() {
      simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
      simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // simpleButton1
      // 
      this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.simpleButton1.Location = new System.Drawing.Point(196, 42);
      this.simpleButton1.Name = "simpleButton1";
      this.simpleButton1.Size = new System.Drawing.Size(75, 23);
      this.simpleButton1.TabIndex = 21;
      this.simpleButton1.Text = "CancelButton";
      this.simpleButton1.Click += new System.EventHandler(this.cancel_Click);
      // 
      // simpleButton2
      // 
      this.simpleButton2.Location = new System.Drawing.Point(93, 42);
      this.simpleButton2.Name = "simpleButton2";
      this.simpleButton2.Size = new System.Drawing.Size(75, 23);
      this.simpleButton2.TabIndex = 20;
      this.simpleButton2.Text = "AcceptButton";
      this.simpleButton2.Click += new System.EventHandler(this.ok_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 13);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(51, 13);
      this.labelControl1.TabIndex = 16;
      this.labelControl1.Text = "Надпись:";
      // 
      // buttonEdit1
      // 
      this.buttonEdit1.Location = new System.Drawing.Point(93, 10);
      this.buttonEdit1.Name = "buttonEdit1";
      this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
      this.buttonEdit1.Size = new System.Drawing.Size(267, 20);
      this.buttonEdit1.TabIndex = 18;
      this.buttonEdit1.EditValueChanged += new System.EventHandler(this.buttonEdit1_TextChanged);
      this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
      // 
      // AddNewBand
      // 
      this.AcceptButton = this.simpleButton2;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.simpleButton1;
      this.ClientSize = new System.Drawing.Size(373, 77);
      this.Controls.Add(this.simpleButton1);
      this.Controls.Add(this.simpleButton2);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.buttonEdit1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.Name = "AddNewBand";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Добавить/изменить группу";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.AddNewBand_Load);
      ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;
    private DevExpress.XtraEditors.SimpleButton simpleButton2;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
  }
}
