/*
 * Dialog for adding or editing a report column: the user chooses whether the header shows a
 * caption or an image, whether the column value names a parameter by alias or by plain name, and a
 * horizontal alignment. The constructors load the starting state, and only the eight-argument one
 * sets FormType_TMP to ft_Edit and takes an existing caption store. The Load handler pushes that
 * state into the controls, and caption edits go into the working store Caption_TMP. The accept
 * button copies Caption_TMP into MultiCaption and sets IsOK only when the column text is
 * non-empty, so callers read IsOK, MultiCaption and the public properties after the dialog closes.
 */
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using AGInterfaces.UI.Extenders;
    using AutoGRAPHShell.UI.Extenders;
    using AutoGRAPHShell.UI.Modules.StagesViewer;
    using AutoGRAPHShell.UI.Modules.TripsSelector;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DryIoc;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

    public class ESAddNewColumn : XtraForm
    {
        [Translatable]
        public string str_AddColumn = "Add report column";
        [Translatable]
        public string str_EditColumn = "Edit report column";
        [Translatable]
        public string str_Add = "Add";
        [Translatable]
        public string str_Save = "Save";
        [Translatable]
        public string str_ParameterNameCannotBeEmpty = "Parameter name cannot be empty!";
        [Translatable]
        public string[] arr_AlignmentType = {
            "По левому краю",
            "По центру",
            "По правому краю"
        };
        /// <summary>
        /// Set to true only by the accept button, so a caller can tell an accepted dialog from a
        /// cancelled one.
        /// </summary>
        public bool IsOK;
        /// <summary>
        /// Result caption store, reassigned from Caption_TMP on accept and otherwise left as the
        /// constructor set it.
        /// </summary>
        public StoreMultiCaption MultiCaption;
        /// <summary>
        /// Passed together with defSubCaption as the first two arguments of every get and set on
        /// Caption_TMP, and to StagesMultiCaption.
        /// </summary>
        public string defCaption = string.Empty;
        public string defSubCaption = string.Empty;
        /// <summary>
        /// Holds the last value given to AlignmentType so the Load handler can apply it again once
        /// the alignment list has items.
        /// </summary>
        private HAlignment cAlignmentType;
        /// <summary>
        /// Working caption store that all caption edits write to; MultiCaption only takes it over
        /// on accept.
        /// </summary>
        private StoreMultiCaption Caption_TMP;
        /// <summary>
        /// Readonly, so only a constructor can set it; the Load handler reads it to choose the
        /// button text and window title.
        /// </summary>
        private readonly FormType FormType_TMP;
        private System.ComponentModel.IContainer components;
        private DXValidationProvider dxValidationProvider1;
        private CheckEdit EC_byAlias;
        private CheckEdit EC_byName;
        private CheckEdit EC_ByImage;
        private CheckEdit EC_ByCaption;
        private TextEdit EC_ColumnText;
        private ButtonEdit EC_Caption;
        private ComboBoxEdit EC_complexCaptionMode;
        private ImageComboBoxEdit EC_Image;
        private LabelControl label4;
        private LabelControl labelControl1;
        private GroupControl groupControl1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;

        public ESAddNewColumn()
        {
            this.InitializeComponent();
            // Caption_TMP has no initializer, so this builds an empty individual caption for a
            // dialog opened without an existing store.
            if (this.Caption_TMP == null)
            {
                this.Caption_TMP = new StoreMultiCaption()
                {
                    IndividualCaption = string.Empty,
                    UseIndividualCaption = true
                };
                this.Caption_TMP.set(string.Empty, "", "", "", "", "", "", "", "");
            }
        }

        public ESAddNewColumn(DevExpress.Utils.ImageCollection images, bool _ByImage, string _Image)
        {
            this.str_AddColumn = "Add report column";
            this.str_EditColumn = "Edit report column";
            this.str_Add = "Add";
            this.str_Save = "Save";
            this.str_ParameterNameCannotBeEmpty = "Parameter name cannot be empty!";
            this.arr_AlignmentType = new string[] {
                "По левому краю",
                "По центру",
                "По правому краю"
            };
            this.defCaption = string.Empty;
            this.defSubCaption = string.Empty;
            this.InitializeComponent();
            // Must follow InitializeComponent because it fills EC_Image, and it must precede the
            // Image assignment so the value can match one of the new item values.
            this.foo_imagesAdd(images);
            if (this.Caption_TMP == null)
            {
                this.Caption_TMP = new StoreMultiCaption()
                {
                    IndividualCaption = string.Empty,
                    UseIndividualCaption = true
                };
                this.Caption_TMP.set(string.Empty, "", "", "", "", "", "", "", "");
            }
            this.ByImage = _ByImage;
            this.Image = _Image;
        }

        public ESAddNewColumn(string paramAlias, string paramName, StoreMultiCaption MultiCaption, string DefaultCaption,
            string DefaultSubCaption, DevExpress.Utils.ImageCollection images, bool _ByImage, string _Image)
        {
            this.str_AddColumn = "Add";
            this.str_EditColumn = "Edit";
            this.str_Add = "Add";
            this.str_Save = "Write";
            this.str_ParameterNameCannotBeEmpty = "Enter column header name!";
            this.arr_AlignmentType = new string[] {
                "По левому краю",
                "По центру",
                "По правому краю"
            };
            this.defCaption = string.Empty;
            this.defSubCaption = string.Empty;
            this.InitializeComponent();
            this.foo_imagesAdd(images);
            this.defCaption = DefaultCaption;
            this.defSubCaption = DefaultSubCaption;
            // A null store is replaced by an empty one, so Caption_TMP always has a source to be
            // built from.
            this.MultiCaption = MultiCaption ?? new StoreMultiCaption();
            this.Caption_TMP = new StoreMultiCaption(this.MultiCaption);
            // byAlias must be set before columnText because the columnText setter formats the text
            // according to the alias or name mode; for example paramAlias "speed" gives "@speed`".
            this.byAlias = !string.IsNullOrEmpty(paramAlias);
            this.columnText = this.byAlias ? paramAlias : paramName;
            this.FormType_TMP = FormType.ft_Edit;
            this.ByImage = _ByImage;
            this.Image = _Image;
        }

        public HAlignment AlignmentType
        {
            get
            {
                // Maps list position to HAlignment by adding one, so index 0 gives value 1 and
                // index 2 gives value 3; with no selection (-1) it gives 0.
                return (HAlignment) (this.EC_complexCaptionMode.SelectedIndex + 1);
            }
            set
            {
                // Default is stored as Center; any other value v selects list index v - 1.
                if (value == HAlignment.Default)
                    value = HAlignment.Center;
                this.EC_complexCaptionMode.SelectedIndex = (int) value - 1;
                this.cAlignmentType = value;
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

        public string Caption
        {
            get
            {
                // The locale is resolved from the container on every read and write, so the
                // caption follows the current locale at that moment.
                return this.Caption_TMP.get(this.defCaption, this.defSubCaption, ResolveLocale().Locale);
            }
            set
            {
                this.Caption_TMP.set(this.defCaption, this.defSubCaption, value, ResolveLocale().Locale);
            }
        }

        public bool byAlias
        {
            get
            {
                return this.EC_byAlias.Checked;
            }
            set
            {
                // Both radios are set explicitly so they never both show as checked.
                this.EC_byAlias.Checked = value;
                this.EC_byName.Checked = !value;
            }
        }

        public string columnText
        {
            get
            {
                string str = this.EC_ColumnText.Text;
                // In alias mode the text is returned wrapped as @name`; for example, typed "speed"
                // is returned as "@speed`", while name mode returns the text unchanged.
                if (this.byAlias)
                {
                    if (!str.StartsWith("@"))
                        str = "@" + str;
                    if (!str.EndsWith("`"))
                        str += "`";
                }
                return str;
            }
            set
            {
                string str = value;
                // A backtick is cut off only when it is not the first character; for example,
                // "@speed`" is cut to "@speed" and alias mode then adds the backtick back.
                int index = str.IndexOf("`");
                if (index > 0)
                    str = str.Remove(index);
                if (this.byAlias)
                {
                    if (!str.StartsWith("@"))
                        str = "@" + str;
                    if (!str.EndsWith("`"))
                        str += "`";
                }
                else
                {
                    // Name mode strips the alias markers, so "@speed`" ends up as "speed".
                    if (str.StartsWith("@"))
                        str = str.Remove(0, 1);
                    if (str.IndexOf("`") != -1)
                        str = str.Remove(str.IndexOf("`"));
                }
                this.EC_ColumnText.Text = str;
            }
        }

        public string Image
        {
            get
            {
                // Returns null when no image is chosen or after the Delete button cleared it.
                return this.EC_Image.EditValue?.ToString();
            }
            set
            {
                this.EC_Image.EditValue = value;
            }
        }

        public bool ByImage
        {
            get
            {
                return this.EC_ByImage.Checked;
            }
            set
            {
                this.EC_ByImage.Checked = value;
                this.EC_ByCaption.Checked = !value;
            }
        }

        private FormType DisplayFormType
        {
            set
            {
                // Write-only; picks the button text and window title from the translatable strings
                // for add or edit mode.
                this.simpleButton1.Text = value == FormType.ft_Add ? this.str_Add : this.str_Save;
                this.Text = value == FormType.ft_Add ? this.str_AddColumn : this.str_EditColumn;
            }
        }

        private static ILocale ResolveLocale()
        {
            IResolverContext context = GlobalSettings.Container;
            // Resolves ILocale from the global DryIoc container within its current scope.
            return context.WithCurrentScope(context.CurrentScope).Resolve<ILocale>();
        }

        private void foo_imagesAdd(DevExpress.Utils.ImageCollection images)
        {
            // With no image collection the picker stays empty and the form height is unchanged.
            if (images == null)
                return;
            int height = this.EC_Image.Height;
            DevExpress.Utils.ImageCollection Images = GraphicsExtenders.createCopy(images);
            ImageComboBoxItem[] items = new ImageComboBoxItem[Images.Images.Count];
            for (int index = 0; index < Images.Images.Count; ++index)
                items[index] = new ImageComboBoxItem(Path.ChangeExtension(Images.Images.Keys[index], (string) null), images.Images.Keys[index], index);
            this.EC_Image.Properties.SmallImages = Images;
            ComboBoxItemCollection items1 = this.EC_Image.Properties.Items;
            items1.AddRange(items);
            // Grows the form by however much the picker's height changed after its items and
            // images were set.
            this.Height += this.EC_Image.Height - height;
        }

        private void AddButtonEditColumnForm_Load(object sender, EventArgs e)
        {
            this.DisplayFormType = this.FormType_TMP;
            // Shows the caption for the current locale before anything else reads the caption box.
            this.EC_Caption.Text = this.Caption_TMP.get(this.defCaption, this.defSubCaption, ResolveLocale().Locale);
            // Enables the caption box or the image picker to match the ByImage value the
            // constructor set.
            this.Caption_TMP_SmallShow(null, EventArgs.Empty);
            // The alignment items are added before any index is selected, and cAlignmentType is
            // applied last because an AlignmentType set before Load had no items to select.
            this.EC_complexCaptionMode.Properties.Items.AddRange(this.arr_AlignmentType);
            this.EC_complexCaptionMode.Properties.DropDownRows = this.arr_AlignmentType.Length;
            this.EC_complexCaptionMode.SelectedIndex = 0;
            this.AlignmentType = this.cAlignmentType;
        }

        private void AddButtonEditColumnEnd_Click(object sender, EventArgs e)
        {
            // columnText formats the typed text for the current mode before the emptiness check;
            // on failure the error text is set and the dialog stays open.
            if (string.IsNullOrEmpty(this.columnText))
            {
                this.EC_ColumnText.ErrorText = this.str_ParameterNameCannotBeEmpty;
            }
            else
            {
                this.MultiCaption = this.Caption_TMP;
                this.IsOK = true;
                this.Close();
            }
        }

        private void AddButtonColumnBreak_Click(object sender, EventArgs e)
        {
            // Closes without touching IsOK or MultiCaption, so the caller keeps its original
            // store.
            this.Close();
        }

        private void EC_ColumnText_EditValueChanged(object sender, EventArgs e)
        {
            // Wired to the CheckedChanged of both alias and name radios; reading through the
            // getter and writing through the setter reformats the text for the new mode, for
            // example "speed" becomes "@speed`" and back.
            this.columnText = this.EC_ColumnText.Text;
        }

        private void EC_Caption_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The multi-caption editor works on a StagesMultiCaption loaded from Caption_TMP, and
            // Caption_TMP is replaced only when the editor reports a change.
            StagesMultiCaption multiCaption = new StagesMultiCaption(this.defCaption, this.defSubCaption);
            multiCaption.LoadMultiCaption(this.Caption_TMP);
            ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm() {
                headerDesignMode = true,
                RightToLeft = this.RightToLeft
            };
            editCaptionForm.TranslateForm();
            editCaptionForm.multiCaption = multiCaption;
            editCaptionForm.ShowDialog(this);
            if (!editCaptionForm.modified)
                return;
            this.Caption_TMP = multiCaption.CreateStore();
            this.EC_Caption.Text = multiCaption.Caption;
        }

        private void EC_Caption_EditValueChanged(object sender, EventArgs e)
        {
            // Typing in the caption box writes the text into Caption_TMP for the current locale.
            this.Caption = this.EC_Caption.Text;
        }

        private void Caption_TMP_SmallShow(object sender, EventArgs e)
        {
            // Wired to both header radios, so exactly one of the caption box and the image picker
            // is enabled.
            this.EC_Caption.Enabled = this.EC_ByCaption.Checked;
            this.EC_Image.Enabled = !this.EC_ByCaption.Checked;
        }

        private void ECmp_Align_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.EC_complexCaptionMode.SelectedIndex;
        }

        private void ECi_Image_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the Delete button clears the chosen image; the drop-down button keeps its
            // built-in behaviour.
            if (e.Button.Kind != ButtonPredefines.Delete)
                return;
            this.EC_Image.EditValue = null;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the validation provider.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The radios form two pairs through RadioGroupIndex, 0 for caption or image and 1 for name
        /// or alias, and simpleButton1 and simpleButton2 are the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.EC_ColumnText = new DevExpress.XtraEditors.TextEdit();
            this.EC_byAlias = new DevExpress.XtraEditors.CheckEdit();
            this.EC_byName = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.EC_complexCaptionMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.EC_Image = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.EC_Caption = new DevExpress.XtraEditors.ButtonEdit();
            this.EC_ByImage = new DevExpress.XtraEditors.CheckEdit();
            this.EC_ByCaption = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.dxValidationProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ColumnText.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_byAlias.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_byName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControl1).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.EC_complexCaptionMode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_Image.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_Caption.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ByImage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ByCaption.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(223, 181);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Отмена";
            this.simpleButton2.Click += new System.EventHandler(this.AddButtonColumnBreak_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButton1.Location = new System.Drawing.Point(120, 181);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Название";
            this.simpleButton1.Click += new System.EventHandler(this.AddButtonEditColumnEnd_Click);
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(12, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Значение параметра";
            // 
            // EC_ColumnText
            // 
            this.EC_ColumnText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EC_ColumnText.Location = new System.Drawing.Point(146, 111);
            this.EC_ColumnText.Name = "EC_ColumnText";
            this.EC_ColumnText.Size = new System.Drawing.Size(259, 20);
            this.EC_ColumnText.TabIndex = 7;
            // 
            // EC_byAlias
            // 
            this.EC_byAlias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EC_byAlias.Location = new System.Drawing.Point(162, 86);
            this.EC_byAlias.Name = "EC_byAlias";
            this.EC_byAlias.Properties.Caption = "По псевдониму";
            this.EC_byAlias.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EC_byAlias.Properties.RadioGroupIndex = 1;
            this.EC_byAlias.Size = new System.Drawing.Size(144, 19);
            this.EC_byAlias.TabIndex = 5;
            this.EC_byAlias.TabStop = false;
            this.EC_byAlias.CheckedChanged += new System.EventHandler(this.EC_ColumnText_EditValueChanged);
            // 
            // EC_byName
            // 
            this.EC_byName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EC_byName.EditValue = true;
            this.EC_byName.Location = new System.Drawing.Point(12, 86);
            this.EC_byName.Name = "EC_byName";
            this.EC_byName.Properties.Caption = "По имени";
            this.EC_byName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EC_byName.Properties.RadioGroupIndex = 1;
            this.EC_byName.Size = new System.Drawing.Size(144, 19);
            this.EC_byName.TabIndex = 4;
            this.EC_byName.CheckedChanged += new System.EventHandler(this.EC_ColumnText_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.EC_complexCaptionMode);
            this.groupControl1.Controls.Add(this.EC_ColumnText);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.EC_Image);
            this.groupControl1.Controls.Add(this.EC_Caption);
            this.groupControl1.Controls.Add(this.EC_byAlias);
            this.groupControl1.Controls.Add(this.EC_ByImage);
            this.groupControl1.Controls.Add(this.EC_byName);
            this.groupControl1.Controls.Add(this.EC_ByCaption);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(417, 171);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Основные параметры";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Location = new System.Drawing.Point(12, 140);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(51, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Выравнить";
            // 
            // EC_complexCaptionMode
            // 
            this.EC_complexCaptionMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EC_complexCaptionMode.Location = new System.Drawing.Point(146, 137);
            this.EC_complexCaptionMode.Name = "EC_complexCaptionMode";
            this.EC_complexCaptionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EC_complexCaptionMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.EC_complexCaptionMode.Size = new System.Drawing.Size(259, 20);
            this.EC_complexCaptionMode.TabIndex = 8;
            this.EC_complexCaptionMode.SelectedIndexChanged += new System.EventHandler(this.ECmp_Align_SelectedIndexChanged);
            // 
            // EC_Image
            // 
            this.EC_Image.Location = new System.Drawing.Point(146, 50);
            this.EC_Image.Name = "EC_Image";
            this.EC_Image.Properties.ActionButtonIndex = 1;
            this.EC_Image.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.EC_Image.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EC_Image.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ECi_Image_ButtonClick);
            this.EC_Image.Size = new System.Drawing.Size(259, 20);
            this.EC_Image.TabIndex = 3;
            // 
            // EC_Caption
            // 
            this.EC_Caption.Location = new System.Drawing.Point(146, 24);
            this.EC_Caption.Name = "EC_Caption";
            this.EC_Caption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EC_Caption.Size = new System.Drawing.Size(259, 20);
            this.EC_Caption.TabIndex = 1;
            this.EC_Caption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EC_Caption_ButtonClick);
            this.EC_Caption.EditValueChanged += new System.EventHandler(this.EC_Caption_EditValueChanged);
            // 
            // EC_ByImage
            // 
            this.EC_ByImage.Location = new System.Drawing.Point(12, 50);
            this.EC_ByImage.Name = "EC_ByImage";
            this.EC_ByImage.Properties.Caption = "По изображению";
            this.EC_ByImage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EC_ByImage.Properties.RadioGroupIndex = 0;
            this.EC_ByImage.Size = new System.Drawing.Size(120, 19);
            this.EC_ByImage.TabIndex = 2;
            this.EC_ByImage.TabStop = false;
            this.EC_ByImage.CheckedChanged += new System.EventHandler(this.Caption_TMP_SmallShow);
            // 
            // EC_ByCaption
            // 
            this.EC_ByCaption.EditValue = true;
            this.EC_ByCaption.Location = new System.Drawing.Point(12, 24);
            this.EC_ByCaption.Name = "EC_ByCaption";
            this.EC_ByCaption.Properties.Caption = "По заголовку";
            this.EC_ByCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.EC_ByCaption.Properties.RadioGroupIndex = 0;
            this.EC_ByCaption.Size = new System.Drawing.Size(120, 19);
            this.EC_ByCaption.TabIndex = 0;
            this.EC_ByCaption.CheckedChanged += new System.EventHandler(this.Caption_TMP_SmallShow);
            // 
            // AddButtonEditColumnForm
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(417, 211);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AddButtonEditColumnForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить колонку в отчет";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AddButtonEditColumnForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.dxValidationProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ColumnText.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_byAlias.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_byName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControl1).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.EC_complexCaptionMode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_Image.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_Caption.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ByImage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.EC_ByCaption.Properties).EndInit();
            this.ResumeLayout(false);

        }
    }
}
