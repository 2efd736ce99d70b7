/*
 * Edits a multi-language caption for a group of channels, either as a new caption or as an edit of
 * one passed in. The form works on a private StoreMultiCaption. Typing in the text box writes the
 * current locale's caption into it, and the side button opens a full editor that can replace it.
 * On Load, the dialog title and OK button text are chosen by mode, and the box shows the current
 * locale's caption. Only the OK button publishes the working caption into BandMultiCaption and
 * sets IsOK; Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class AddNewBand : XtraForm
    {
        [Translatable]
        public string str_AddGroup = "Добавить группу" + "\n" + "Add group" + "\n" + "添加行" + "\n" + "Přidat skupinu" + "\n" +
                                     "Add group";

        [Translatable]
        public string str_EditGroup = "Изменить группу" + "\n" + "Edit Group" + "\n" + "编辑组" + "\n" + "Upravit skupinu" +
                                      "\n" + "Qrupu redaktə et";

        [Translatable]
        public string str_Add = "Добавить" + "\n" + "Add" + "\n" + "添加" + "\n" + "Přidat" + "\n" + "Əlavə et";

        [Translatable]
        public string str_Save = "Сохранить" + "\n" + "Save" + "\n" + "保存" + "\n" + "Uložit" + "\n" + "Saxla";

        public StoreMultiCaption BandMultiCaption;
        private StoreMultiCaption _multiCaption;
        private const string medCaption = "Caption";
        private const string engCaption = "Заголовок";
        private const string skyCaption = "标题";
        private const string czeCaption = "Záhlaví";
        private const string azeCaption = "Başlıq";

        public bool IsOK;

        public string defCaption = string.Empty;
        public string defSubCaption = string.Empty;

        /// <summary>
        /// Reads and writes the caption for the locale resolved from the container's current scope
        /// on every access, with defCaption and defSubCaption passed as defaults.
        /// </summary>
        public string BandText
        {
            get
            {
                return
                    MultiCaptionExtenders.get(_multiCaption, defCaption, defSubCaption, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            }
            set
            {
                MultiCaptionExtenders.set(_multiCaption, defCaption, defSubCaption, value, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            }
        }

        private readonly FormType currentType;

        private FormType Type
        {
            set
            {
                // Any mode other than ft_Add, such as ft_Edit, gets the edit title and the save
                // text.
                switch (value)
                {
                    case FormType.ft_Add:
                        {
                            btnOK.Text = str_Add;
                            Text = str_AddGroup;
                        }
                        break;
                    default:
                        {
                            btnOK.Text = str_Save;
                            Text = str_EditGroup;
                        }
                        break;
                }
            }
        }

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

        public AddNewBand()
        {
            InitializeComponent();
            if (DesignMode)
                return;
            currentType = FormType.ft_Add;
            if (_multiCaption == null)
            {
                _multiCaption = new StoreMultiCaption();
                _multiCaption.UseIndividualCaption = true;
                _multiCaption.IndividualCaption = medCaption;
                MultiCaptionExtenders.set(_multiCaption, string.Empty, "заголовок,sciŋštit칬칩,Úroveň,스சேனல்,בערך", engCaption, skyCaption, czeCaption, azeCaption, "합金,\t\tτhermistors,τ热量,ثابت,Tunel", "C樹,κrytý,çånål,樹以,渠道,热電偶,周5000", "g\\/dm³,重,coverе,ραστος,batоn,拍照,倉貨,汽艇,มาই");
            }
        }

        public AddNewBand(StoreMultiCaption BandMultiCaption, string DefaultCaption, string DefaultSubCaption)
        {
            InitializeComponent();

            if (DesignMode)
                return;

            defCaption = DefaultCaption;
            defSubCaption = DefaultSubCaption;
            // A null caption is replaced by an empty StoreMultiCaption before it is stored, so
            // BandMultiCaption is not null after this constructor.
            BandMultiCaption = BandMultiCaption ?? new StoreMultiCaption();
            this.BandMultiCaption = BandMultiCaption;
            // Edits go to a new StoreMultiCaption built from the passed one, so BandMultiCaption
            // changes only when OK is pressed.
            this._multiCaption = new StoreMultiCaption(BandMultiCaption);

            currentType = FormType.ft_Edit;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Publishes the working caption and marks the result. Cancel touches neither, so IsOK
            // stays false.
            BandMultiCaption = _multiCaption;

            IsOK = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Runs on each edit of the box, so the caption for the current locale follows the text
            // as it is typed.
            BandText = tbBandText.Text;
        }

        private void buttonGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Wraps the working caption together with the defaults for the full caption editor,
            // which is shown modally over this form.
            StagesViewer.StagesMultiCaption sm = new StagesViewer.StagesMultiCaption(defCaption, defSubCaption);
            sm.LoadMultiCaption(_multiCaption);
            var form = new ConstructorEditCaptionForm() { headerDesignMode = true };
            form.RightToLeft = this.RightToLeft;
            form.TranslateForm();
            form.multiCaption = sm;
            form.ShowDialog(this);
            // Only a modified result replaces the working caption. Setting the box text then also
            // raises EditValueChanged, which writes the current locale's text back through
            // BandText.
            if (form.modified)
            {
                _multiCaption = sm.CreateStore();
                tbBandText.Text = sm.Caption;
            }
        }

        private void AddNewBand_Load(object sender, EventArgs e)
        {
            // The mode is applied at Load so that the title and OK text replace the texts set by
            // InitializeComponent.
            Type = currentType;
            tbBandText.Text = MultiCaptionExtenders.get(_multiCaption, defCaption, defSubCaption, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
        }
    }
}
