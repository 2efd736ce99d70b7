using AGInterfaces;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.StagesViewer;
using DevExpress.XtraEditors;
using DryIoc;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public class AddPresetForm : XtraForm
    {
        #region Свойства

        public AGInterfaces.StoreMultiCaption PresetMultiCaption;

        private AGInterfaces.StoreMultiCaption StorePresetMulticaption;

        private const string StrRu_Preset = "Предустановка";
        private const string StrEn_Preset = "Preset";
        private const string StrCh_Preset = "默认";
        private const string StrCs_Preset = "Přednastavení";
        private const string StrAz_Preset = "Əvvəlcədən";

        public string PresetText
        {
            get
            {
                return this.StorePresetMulticaption.get
                           (defCaption,
                           defSubCaption,
                           AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope).Resolve<AGInterfaces.ILocale>().Locale);
            }
            set
            {
                this.StorePresetMulticaption.set
                    (defCaption,
                    defSubCaption,
                    value,
                    AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope).Resolve<AGInterfaces.ILocale>().Locale);
            }
        }

        public bool IsOK;

        private readonly FormType _formType;

        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        private FormType TypeView
        {
            set
            {
                this.ButtonApply.Text = (value == FormType.ft_Add) ? str_Add : str_Save;
                this.Text = (value == FormType.ft_Add) ? str_AddPreset : str_EditPreset;
            }
        }

        [Translatable]
        public string str_AddPreset = "Добавить предустановку";

        [Translatable]
        public string str_EditPreset = "Редактировать предустановку";

        [Translatable]
        public string str_Add = "Добавить";

        [Translatable]
        public string str_Save = "Сохранить";

        public string defCaption = string.Empty;

        public string defSubCaption = string.Empty;

        [Translatable]
        public string str_NameCannotBeEmpty = "Имя предустановки не может быть пустым";

        #endregion

        #region Конструкторы

        public AddPresetForm()
        {
            this.InitializeComponent();

            if (this.DesignMode)
                return;

            this._formType = FormType.ft_Add;

            if (this.StorePresetMulticaption == null)
                this.StorePresetMulticaption = new AGInterfaces.StoreMultiCaption();

            this.StorePresetMulticaption.IndividualCaption = "Предустановка";
            this.StorePresetMulticaption.UseIndividualCaption = true;

            this.StorePresetMulticaption.set
                (string.Empty, "Preset",
                "Предустановка", "默认",
                "Přednastavení", "Əvvəlcədən");
        }

        public AddPresetForm(AGInterfaces.StoreMultiCaption PresetMultiCaption)
        {
            this.InitializeComponent();

            if (this.DesignMode)
                return;

            this.PresetMultiCaption = PresetMultiCaption ?? new AGInterfaces.StoreMultiCaption();

            this.StorePresetMulticaption = new AGInterfaces.StoreMultiCaption(this.PresetMultiCaption);
            this._formType = FormType.ft_Edit;
        }

        #endregion

        #region Обработчики событий

        private void AddPresetForm_Load(object sender, EventArgs e)
        {
            this.TypeView = this._formType;

            this.PresetTextEdit.Text = this.StorePresetMulticaption.get
                           (defCaption,
                           defSubCaption,
                           AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope).Resolve<AGInterfaces.ILocale>().Locale);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (this.StorePresetMulticaption.IsEmpty())
            {
                XtraMessageBox.Show(this.str_NameCannotBeEmpty);
                return;
            }

            this.PresetMultiCaption = this.StorePresetMulticaption;
            this.IsOK = true;

            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PresetTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.PresetText
                = this.PresetTextEdit.Text;
        }

        private void ButtonLanguage_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            StagesMultiCaption StorePresetMulticaption = new StagesMultiCaption(defCaption, defSubCaption);
            StorePresetMulticaption.LoadMultiCaption(this.StorePresetMulticaption);

            ConstructorEditCaptionForm frm = new ConstructorEditCaptionForm { RightToLeft = this.RightToLeft };
            frm.TranslateForm();
            frm.multiCaption = StorePresetMulticaption;
            frm.ShowDialog(this);

            if (frm.modified)
            {
                this.StorePresetMulticaption = StorePresetMulticaption.CreateStore();
                this.PresetTextEdit.Text = StorePresetMulticaption.Caption;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Код, автоматически созданный конструктором форм Windows
        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.PresetTextLabel = new DevExpress.XtraEditors.LabelControl();
            this.PresetTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.PresetTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonApply.Location = new System.Drawing.Point(158, 44);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(77, 24);
            this.ButtonApply.TabIndex = 2;
            this.ButtonApply.Text = "ОК";
            this.ButtonApply.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(245, 44);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(77, 24);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Отмена";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // PresetTextLabel
            // 
            this.PresetTextLabel.Location = new System.Drawing.Point(12, 15);
            this.PresetTextLabel.Name = "PresetTextLabel";
            this.PresetTextLabel.Size = new System.Drawing.Size(64, 13);
            this.PresetTextLabel.TabIndex = 0;
            this.PresetTextLabel.Text = "Название :";
            // 
            // PresetTextEdit
            // 
            this.PresetTextEdit.Location = new System.Drawing.Point(82, 12);
            this.PresetTextEdit.Name = "PresetTextEdit";
            this.PresetTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PresetTextEdit.Size = new System.Drawing.Size(240, 20);
            this.PresetTextEdit.TabIndex = 1;
            this.PresetTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonLanguage_Click);
            this.PresetTextEdit.EditValueChanged += new System.EventHandler(this.PresetTextEdit_EditValueChanged);
            // 
            // AddPresetForm
            // 
            this.AcceptButton = this.ButtonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(329, 76);
            this.ControlBox = false;
            this.Controls.Add(this.PresetTextEdit);
            this.Controls.Add(this.PresetTextLabel);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddPresetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить предустановку";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AddPresetForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PresetTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton ButtonApply;
        private DevExpress.XtraEditors.SimpleButton ButtonCancel;
        private DevExpress.XtraEditors.LabelControl PresetTextLabel;
        private DevExpress.XtraEditors.ButtonEdit PresetTextEdit;
    }
}
