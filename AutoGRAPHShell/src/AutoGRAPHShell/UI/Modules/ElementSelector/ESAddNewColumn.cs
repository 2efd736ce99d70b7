/*
 * A dialog for adding or editing one result-table column: the parameter it shows (by name or by
 * alias), its header as a multilingual caption or an icon, and its horizontal alignment. The
 * constructors fill the controls through the public properties, and caption edits go into a
 * private working StoreMultiCaption. That working copy becomes MultiCaption, and IsOK becomes
 * true, only when OK is pressed with a non-empty parameter. The caller reads IsOK and the
 * properties after the dialog closes, since the OK button sets no DialogResult.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;

using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Modules.StagesViewer;

using frmTripsSelectorIO = AutoGRAPHShell.UI.Modules.TripsSelector;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using DryIoc;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	/// <summary> Форма добавления/редактирования колонки таблицы
	/// </summary>
	public partial class ESAddNewColumn : XtraForm
	{
		private const string CaptionEnglish = "Caption";
		private const string CaptionRussian = "Заголовок";
		private const string CaptionChinese = "标题";
		private const string CaptionCzech = "Záhlaví";
		private const string CaptionAzerbaijani = "Başlıq";

		// Заголовки окна добавления/редактирования столбца
        [TranslatableAttribute()]
        public string str_AddColumn = "Добавление столбца";
        [TranslatableAttribute()]
        public string str_EditColumn = "Редактирование столбца";

		// Текст кнопки подтверждения
        [TranslatableAttribute()]
        public string str_Add = "Добавить";
        [TranslatableAttribute()]
        public string str_Save = "Сохранить";

		// Текст ошибки при пустом имени параметра
        [TranslatableAttribute()]
        public string str_ParameterNameCannotBeEmpty = "Имя параметра не может быть пустым";

		// Названия вариантов выравнивания
        [TranslatableAttribute()]
        public string[] arr_AlignmentType = new string[] { "Слева", "По ширине", "Справа" };
		/// <summary>Признак подтверждения выбора пользователя
		/// </summary>
		public bool IsOK;

		/// <summary>
		/// Holds the last value given to the AlignmentType setter; the getter ignores it and reads
		/// the combo box instead.
		/// </summary>
		private HAlignment alignmentType;

		/// <summary>
		/// Set only by the constructor that takes existing column data; the other constructors
		/// leave it at its default.
		/// </summary>
		private readonly frmTripsSelectorIO.FormType formType;

		private System.ComponentModel.IContainer components;
		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		private DXValidationProvider validationProvider;
		private CheckEdit chkByAlias;
		private CheckEdit chkByName;
		private TextEdit txtParameter;
		private LabelControl lblParameter;
		private GroupControl grpColumn;
		private CheckEdit chkByImage;
		private CheckEdit chkByCaption;
		private ButtonEdit btnEditCaption;
		private ImageComboBoxEdit cmbImage;
		private LabelControl lblAlignment;
		private ComboBoxEdit cmbAlignment;

		/// <summary>Получить/установить способ выравнивания столбца.
		/// </summary>
		public HAlignment AlignmentType
		{
			// Maps the combo index to the enum by adding one, so the first item (index 0) gives
			// HAlignment value 1.
			get
			{
				
				return (HAlignment)(cmbAlignment.SelectedIndex + 1);
			}
			set
			{
				// Zero means no alignment was set; it is mapped to Center so the index below
				// doesn't become -1 (no selection).
				if (value == 0)
				{
					value = HAlignment.Center;
				}
				
				// The reverse of the getter: enum value 3 selects index 2.
				cmbAlignment.SelectedIndex = (int)value - 1;
				alignmentType = value;
			}
		}

		/// <summary>Получить/установить заголовок окна
		/// </summary>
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

		/// <summary>Многоязычные заголовки колонки
		/// </summary>
		public StoreMultiCaption MultiCaption;
		/// <summary>Редактируемые многоязычные заголовки колонки
		/// </summary>
		private StoreMultiCaption editedCaption;

		/// <summary>Получить/установить текст заголовка столбца
		/// </summary>
		public string Caption
		{
			get
			{
				// The locale is resolved from the DryIoc container's current scope on every read,
				// so the caption follows the locale active at that moment.
				return AGInterfaces.MultiCaptionExtenders.get(editedCaption,defCaption,defSubCaption,GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
			}
			set
			{
				// Writes the text into the working copy for the current locale only; the captions
				// for other languages are kept.
				AGInterfaces.MultiCaptionExtenders.set(editedCaption,defCaption,defSubCaption,value,GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
			}
		}

		/// <summary>Получить/установить признак выбора параметра по псевдониму
		/// </summary>
		public bool byAlias
		{
			get
			{
				return chkByAlias.Checked;
			}
			set
			{
				// The two radio buttons share a group, so both are set to keep exactly one of them
				// checked.
				chkByAlias.Checked = value;
                chkByName.Checked = !value;
			}
		}

		/// <summary>Получить/установить псевдоним или имя параметра
		/// </summary>
		public string columnText
		{
			// Returns the text box content, reshaped when alias mode is on.
			get
			{
				string result = ((Control)txtParameter).Text;
				if (byAlias)
				{
					if (!result.StartsWith(""))
					{
						result = "" + result;
					}
					if (!result.EndsWith(""))
					{
						result += "";
					}
				}
				return result;
			}
			// The result depends on byAlias, so byAlias must be set before this property, as the
			// editing constructor does.
			set
			{
				string text = value;
				int num = text.IndexOf("");
				if (num > 0)
				{
					text = text.Remove(num);
				}
				if (byAlias)
				{
					if (!(text.StartsWith("")))
					{
						text = "" + text;
					}
					if (!text.EndsWith(""))
					{
						text += "";
					}
				}
				else
				{
					if (text.StartsWith(""))
					{
						text = text.Remove(0, 1);
					}
					if (text.IndexOf("") != -1)
					{
						text = text.Remove(text.IndexOf(""));
					}
				}
				((Control)txtParameter).Text = text;
			}
		}

		/// <summary>Установить режим отображения окна (добавление/редактирование)
		/// </summary>
		private TripsSelector.FormType DialogMode
		{
			set
			{
				// Any non-zero FormType is treated as edit mode and picks the save and edit
				// captions; zero picks the add captions.
				btnOK.Text = value != 0 ? str_Save : str_Add;
				Text = (value != 0 ? str_EditColumn : str_AddColumn);
			}
		}

		/// <summary>Получить/установить признак отображения иконки в заголовке столбца
		/// </summary>
		public bool ByImage
		{
			get
			{
				return chkByImage.Checked;
			}
			set
			{
				// Like byAlias, sets both radio buttons so caption mode and image mode exclude
				// each other.
				chkByImage.Checked = value;
                chkByCaption.Checked = !value;
			}
		}

		/// <summary>Получить/установить имя иконки столбца
		/// </summary>
		public string Image
		{
			get
			{
				// An empty selection gives null, not an empty string.
				return ((((DevExpress.XtraEditors.BaseEdit)cmbImage).EditValue == null) ? null : ((DevExpress.XtraEditors.BaseEdit)cmbImage).EditValue.ToString());
			}
			set
			{
				((DevExpress.XtraEditors.BaseEdit)cmbImage).EditValue = value;
			}
		}

        // Основной заголовок и подзаголовок по умолчанию
        public string defCaption = string.Empty;
        public string defSubCaption = string.Empty;
		/// <summary>Создать форму
		/// </summary>
		public ESAddNewColumn()
		{
            InitializeComponent();
			// editedCaption has no initializer, so this is always true here; the working copy is
			// seeded with default multilingual caption texts.
			if (editedCaption == null)
			{
				editedCaption = new StoreMultiCaption();
				editedCaption.IndividualCaption = "";
				editedCaption.UseIndividualCaption = true;
				MultiCaptionExtenders.set(editedCaption,string.Empty,"Новый столбец в таблице результатов", "Can be добавлен столбец в таблице результатов теста", "添加板材厚度","在测试结果表格中可以添加栏目","Přidat tloušťka plechu", "V tabulce výsledků může být přidána sloupec","Sac qalınlığının əlavə edilməsi", "Test nəticələri cədvəlində sütun əlavə edilə bilər");
			}
		}

		/// <summary>Создать форму
		/// </summary>
		public ESAddNewColumn(ImageCollection images, bool _ByImage, string _Image)
		{
            // The translatable fields are reassigned before InitializeComponent, with the same
            // values as their initializers.
            str_AddColumn = "Добавление столбца";
            str_EditColumn = "Редактирование столбца";
            str_Add = "Добавить";
            str_Save = "Сохранить";
            str_ParameterNameCannotBeEmpty = "Имя параметра не может быть пустым";
            arr_AlignmentType = new string[] { "Слева", "По ширине", "Справа" };
            defCaption = string.Empty;
            defSubCaption = string.Empty;
            InitializeComponent();
			// Images must be loaded before Image is set below, so that the key can match an item
			// in the combo box.
			LoadImages(images);
			if (editedCaption == null)
			{
				editedCaption = new StoreMultiCaption();

				editedCaption.IndividualCaption = "";
                editedCaption.UseIndividualCaption = true;
                MultiCaptionExtenders.set(editedCaption, string.Empty, "Новый столбец в таблице результатов", "Can be добавлен столбец в таблице результатов теста", "添加板材厚度", "在测试结果表格中可以添加栏目", "Přidat tloušťka plechu", "V tabulce výsledků může být přidána sloupec", "Sac qalınlığının əlavə edilməsi", "Test nəticələri cədvəlində sütun əlavə edilə bilər");
			}
			this.ByImage = _ByImage;
			this.Image = _Image;
		}

		/// <summary>Создать форму
		/// </summary>
		public ESAddNewColumn(string paramAlias, string paramName,StoreMultiCaption MultiCaption, string DefaultCaption, string DefaultSubCaption, ImageCollection images, bool _ByImage, string _Image)
		{
            str_AddColumn = "Добавление столбца";
            str_EditColumn = "Редактирование столбца";
            str_Add = "Добавить";
            str_Save = "Сохранить";
            str_ParameterNameCannotBeEmpty = "Имя параметра не может быть пустым";
            arr_AlignmentType = new string[] { "Слева", "По ширине", "Справа" };
            defCaption = string.Empty;
            defSubCaption = string.Empty;
            InitializeComponent();
			// The defaults are stored before anything reads Caption, because the Caption getter
			// and setter pass them to MultiCaptionExtenders.
			this.defCaption = DefaultCaption;
			this.defSubCaption = DefaultSubCaption;
			LoadImages(images);
			// A null caption store is replaced with an empty one so that MultiCaption is never
			// null after this constructor.
			if (MultiCaption == null)
			{
				MultiCaption = new StoreMultiCaption();
			}
			this.MultiCaption = MultiCaption;
			// Editing works on a separate store built from MultiCaption; MultiCaption itself is
			// replaced only in btnOK_Click, so Cancel leaves it unchanged.
			editedCaption = new StoreMultiCaption(this.MultiCaption);
			// An empty or null alias selects name mode. Setting byAlias also raises the radio
			// handler, which reshapes the current text before columnText is set.
			byAlias = !string.IsNullOrEmpty(paramAlias);
			columnText = byAlias ? paramAlias : paramName;
			formType = frmTripsSelectorIO.FormType.ft_Edit;
			ByImage = _ByImage;
			Image = _Image;
		}

		
		/// <summary>Загрузить изображения в список иконок
		/// </summary>
		private void LoadImages(ImageCollection images)
		{
			// With no collection, the combo box stays empty and the form keeps its height.
			if(images==null)
				return;

			int h0 = this.cmbImage.Height;

			// The combo box gets its own copy of the collection to use as small images.
			ImageCollection imagesCopy = AGInterfaces.UI.Extenders.GraphicsExtenders.createCopy(images);
            cmbImage.Properties.SmallImages = imagesCopy;
			
			// Заполнение списка иконок
			ImageComboBoxItem[] cis = new ImageComboBoxItem[imagesCopy.Images.Count];
			for (int i = 0;i < imagesCopy.Images.Count;i++)
				cis[i] = new ImageComboBoxItem(System.IO.Path.ChangeExtension(imagesCopy.Images.Keys[i],null), images.Images.Keys[i], i);
			cmbImage.Properties.Items.AddRange(cis);
			// The form grows by as much as the combo box grew after its items were added, so the
			// layout below it isn't clipped.
			this.Height += (this.cmbImage.Height - h0);
		}

        private void btnOK_Click(object e, EventArgs f)
        {
            // An empty parameter shows the error on the text box and keeps the dialog open, with
            // IsOK still false.
            if (string.IsNullOrEmpty(columnText))
            {
                txtParameter.ErrorText = str_ParameterNameCannotBeEmpty;
            }
            else
            {
                // Commits the working caption store; the caller sees MultiCaption change only on
                // this path.
                MultiCaption = editedCaption;
                IsOK = true;
                Close();
            }
        }

        private void btnCancel_Click(object e, EventArgs f)
        {
            // Closes without touching MultiCaption or IsOK; the button also has
            // DialogResult.Cancel and is the form's CancelButton.
            Close();
        }

        private void chkParameterKind_CheckedChanged(object e, EventArgs f)
        {
            // Both radio buttons are wired here, so one switch runs this twice; each run passes
            // the text through the columnText setter for the newly selected mode.
            columnText = txtParameter.Text;
        }

        private void btnEditCaption_ButtonClick(object e, ButtonPressedEventArgs f)
        {
			// Показать форму редактирования заголовка
			StagesMultiCaption smc = new StagesMultiCaption(defCaption,defSubCaption);
			// The editor is loaded from the working copy, not MultiCaption, so edits from earlier
			// opens of the editor carry over.
			smc.LoadMultiCaption(editedCaption);
            ConstructorEditCaptionForm f1 = new ConstructorEditCaptionForm 
            {
                headerDesignMode = true,
                RightToLeft = this.RightToLeft
            };
            AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(f1);
            f1.multiCaption = smc;
            // The editor is shown modally, owned by this form.
            f1.ShowDialog ( this );

			// Применить результат
			if (f1.modified)
			{
				// Заголовок
				editedCaption = smc.CreateStore();
				// Название
                btnEditCaption.Text = smc.Caption;
			}
        }

        private void btnEditCaption_EditValueChanged(object e, EventArgs f)
        {
            // The Caption setter writes the typed text into the working copy for the current
            // locale. This handler also runs when the caption editor's result is shown in the box.
            this.Caption = btnEditCaption.Text;
        }

        private void chkImageKind_CheckedChanged(object e, EventArgs f)
        {
            // Only the control for the chosen header mode is enabled: the caption editor for
            // caption mode, the image combo box for image mode.
            btnEditCaption.Enabled = chkByCaption.Checked;
            cmbImage.Enabled = !chkByCaption.Checked;
        }

        private void cmbAlignment_SelectedIndexChanged(object e, EventArgs f)
        {
        }

        private void cmbImage_ButtonClick(object e, ButtonPressedEventArgs f)
        {
            // The Delete button clears the selection; AllowNullInput permits this, and Image then
            // returns null.
            if (f.Button.Kind == ButtonPredefines.Delete)
                cmbImage.EditValue = null;
        }

		protected override void Dispose(bool disposing)
		{
			// components owns the validation provider created in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls in two radio groups, with caption and image in group 0 and name and
		/// alias in group 1. Caption mode and name mode start checked, and OK and Cancel are set as
		/// the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new SimpleButton();
			this.btnOK = new SimpleButton();
			this.validationProvider = new DXValidationProvider(this.components);
			this.lblParameter = new LabelControl();
			this.txtParameter = new TextEdit();
			this.chkByAlias = new CheckEdit();
			this.chkByName = new CheckEdit();
			this.grpColumn = new GroupControl();
			this.lblAlignment = new LabelControl();
			this.cmbAlignment = new ComboBoxEdit();
			this.cmbImage = new ImageComboBoxEdit();
			this.btnEditCaption = new ButtonEdit();
			this.chkByImage = new CheckEdit();
			this.chkByCaption = new CheckEdit();
			((ISupportInitialize)(this.validationProvider)).BeginInit();
			((ISupportInitialize)(this.txtParameter.Properties)).BeginInit();
			((ISupportInitialize)(this.chkByAlias.Properties)).BeginInit();
			((ISupportInitialize)(this.chkByName.Properties)).BeginInit();
			((ISupportInitialize)(this.grpColumn)).BeginInit();
			this.grpColumn.SuspendLayout();
			((ISupportInitialize)(this.cmbAlignment.Properties)).BeginInit();
			((ISupportInitialize)(this.cmbImage.Properties)).BeginInit();
			((ISupportInitialize)(this.btnEditCaption.Properties)).BeginInit();
			((ISupportInitialize)(this.chkByImage.Properties)).BeginInit();
			((ISupportInitialize)(this.chkByCaption.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(223, 181);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom;
			this.btnOK.Location = new System.Drawing.Point(120, 181);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// validationProvider
			// 
			this.validationProvider.ValidationMode = ValidationMode.Auto;
			// 
			// lblParameter
			// 
			this.lblParameter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblParameter.Location = new System.Drawing.Point(12, 114);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(120, 13);
			this.lblParameter.TabIndex = 6;
			this.lblParameter.Text = "";
			// 
			// txtParameter
			// 
			this.txtParameter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.txtParameter.Location = new System.Drawing.Point(146, 111);
			this.txtParameter.Name = "txtParameter";
			this.txtParameter.Size = new System.Drawing.Size(259, 20);
			this.txtParameter.TabIndex = 7;
			// 
			// chkByAlias
			// 
			this.chkByAlias.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.chkByAlias.Location = new System.Drawing.Point(162, 86);
			this.chkByAlias.Name = "chkByAlias";
			this.chkByAlias.Properties.Caption = "";
			this.chkByAlias.Properties.CheckStyle = CheckStyles.Radio;
			this.chkByAlias.Properties.RadioGroupIndex = 1;
			this.chkByAlias.Size = new System.Drawing.Size(144, 19);
			this.chkByAlias.TabIndex = 5;
			this.chkByAlias.TabStop = false;
			this.chkByAlias.CheckedChanged += new EventHandler(this.chkParameterKind_CheckedChanged);
			// 
			// chkByName
			// 
			this.chkByName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.chkByName.EditValue = true;
			this.chkByName.Location = new System.Drawing.Point(12, 86);
			this.chkByName.Name = "chkByName";
			this.chkByName.Properties.Caption = "";
			this.chkByName.Properties.CheckStyle = CheckStyles.Radio;
			this.chkByName.Properties.RadioGroupIndex = 1;
			this.chkByName.Size = new System.Drawing.Size(144, 19);
			this.chkByName.TabIndex = 4;
			this.chkByName.CheckedChanged += new EventHandler(this.chkParameterKind_CheckedChanged);
			// 
			// grpColumn
			// 
			this.grpColumn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grpColumn.Controls.Add(this.lblAlignment);
			this.grpColumn.Controls.Add(this.cmbAlignment);
			this.grpColumn.Controls.Add(this.txtParameter);
			this.grpColumn.Controls.Add(this.lblParameter);
			this.grpColumn.Controls.Add(this.cmbImage);
			this.grpColumn.Controls.Add(this.btnEditCaption);
			this.grpColumn.Controls.Add(this.chkByAlias);
			this.grpColumn.Controls.Add(this.chkByImage);
			this.grpColumn.Controls.Add(this.chkByName);
			this.grpColumn.Controls.Add(this.chkByCaption);
			this.grpColumn.Location = new System.Drawing.Point(0, 0);
			this.grpColumn.Name = "grpColumn";
			this.grpColumn.Size = new System.Drawing.Size(417, 171);
			this.grpColumn.TabIndex = 0;
			this.grpColumn.Text = "";
			// 
			// lblAlignment
			// 
			this.lblAlignment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblAlignment.Location = new System.Drawing.Point(12, 140);
			this.lblAlignment.Name = "lblAlignment";
			this.lblAlignment.Size = new System.Drawing.Size(51, 13);
			this.lblAlignment.TabIndex = 9;
			this.lblAlignment.Text = "";
			// 
			// cmbAlignment
			// 
			this.cmbAlignment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.cmbAlignment.Location = new System.Drawing.Point(146, 137);
			this.cmbAlignment.Name = "cmbAlignment";
			this.cmbAlignment.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.cmbAlignment.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cmbAlignment.Size = new System.Drawing.Size(259, 20);
			this.cmbAlignment.TabIndex = 8;
			this.cmbAlignment.SelectedIndexChanged += new EventHandler(this.cmbAlignment_SelectedIndexChanged);
			// 
			// cmbImage
			// 
			this.cmbImage.Location = new System.Drawing.Point(146, 50);
			this.cmbImage.Name = "cmbImage";
			this.cmbImage.Properties.ActionButtonIndex = 1;
			this.cmbImage.Properties.AllowNullInput = DefaultBoolean.True;
			this.cmbImage.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
			this.cmbImage.Properties.ButtonClick += new ButtonPressedEventHandler(this.cmbImage_ButtonClick);
			this.cmbImage.Size = new System.Drawing.Size(259, 20);
			this.cmbImage.TabIndex = 3;
			// 
			// btnEditCaption
			// 
			this.btnEditCaption.Location = new System.Drawing.Point(146, 24);
			this.btnEditCaption.Name = "btnEditCaption";
			this.btnEditCaption.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.btnEditCaption.Size = new System.Drawing.Size(259, 20);
			this.btnEditCaption.TabIndex = 1;
			this.btnEditCaption.ButtonClick += new ButtonPressedEventHandler(this.btnEditCaption_ButtonClick);
			this.btnEditCaption.EditValueChanged += new EventHandler(this.btnEditCaption_EditValueChanged);
			// 
			// chkByImage
			// 
			this.chkByImage.Location = new System.Drawing.Point(12, 50);
			this.chkByImage.Name = "chkByImage";
			this.chkByImage.Properties.Caption = "";
			this.chkByImage.Properties.CheckStyle = CheckStyles.Radio;
			this.chkByImage.Properties.RadioGroupIndex = 0;
			this.chkByImage.Size = new System.Drawing.Size(120, 19);
			this.chkByImage.TabIndex = 2;
			this.chkByImage.TabStop = false;
			this.chkByImage.CheckedChanged += new EventHandler(this.chkImageKind_CheckedChanged);
			// 
			// chkByCaption
			// 
			this.chkByCaption.EditValue = true;
			this.chkByCaption.Location = new System.Drawing.Point(12, 24);
			this.chkByCaption.Name = "chkByCaption";
			this.chkByCaption.Properties.Caption = "";
			this.chkByCaption.Properties.CheckStyle = CheckStyles.Radio;
			this.chkByCaption.Properties.RadioGroupIndex = 0;
			this.chkByCaption.Size = new System.Drawing.Size(120, 19);
			this.chkByCaption.TabIndex = 0;
			this.chkByCaption.CheckedChanged += new EventHandler(this.chkImageKind_CheckedChanged);
			// 
			// ESAddNewColumn
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(417, 211);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpColumn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ESAddNewColumn";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			this.TopMost = true;
			this.Load += new EventHandler(this.ESAddNewColumn_Load);
			((ISupportInitialize)(this.validationProvider)).EndInit();
			((ISupportInitialize)(this.txtParameter.Properties)).EndInit();
			((ISupportInitialize)(this.chkByAlias.Properties)).EndInit();
			((ISupportInitialize)(this.chkByName.Properties)).EndInit();
			((ISupportInitialize)(this.grpColumn)).EndInit();
			this.grpColumn.ResumeLayout(false);
			this.grpColumn.PerformLayout();
			((ISupportInitialize)(this.cmbAlignment.Properties)).EndInit();
			((ISupportInitialize)(this.cmbImage.Properties)).EndInit();
			((ISupportInitialize)(this.btnEditCaption.Properties)).EndInit();
			((ISupportInitialize)(this.chkByImage.Properties)).EndInit();
			((ISupportInitialize)(this.chkByCaption.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
