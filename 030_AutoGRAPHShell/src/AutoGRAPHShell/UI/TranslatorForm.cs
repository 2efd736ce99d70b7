/*
 * Sets up a form for editing translation files. The constructor binds the module lookup to an
 * in-memory list of language items and takes the shared translator settings. LoadLanguageData then
 * fills that list, the two font combos and a table of editor categories. Each category entry pairs
 * a caption with a group control and a load/save delegate pair, tying one editor panel to how its
 * value is read and written back. LoadLanguageData reuses the list bound in the constructor and
 * applies the settings it assigned, so it must run after construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using DryIoc;

namespace AutoGRAPHShell.UI {
    public partial class TranslatorForm : XtraForm {
        /// <summary>
        /// Starts as a fresh instance, and that instance is what remains in design mode; otherwise
        /// the constructor replaces it with AppStartup.TranslatorSettings, which LoadLanguageData
        /// then passes to ApplySettings.
        /// </summary>
        public TranslatorSettings TranslatorSettings { get; private set; } = new TranslatorSettings();

        private ImageList iconList;
        private TranslatorFindMode findMode;
        private System.Windows.Forms.Timer pollTimer;
        private LangItem currentItem;

        const string shellNamespace = "AutoGRAPHShell";
        private const string rtlKey = "RTL";
        private const string nameKey = "Name";
        private const string textKey = "Text";
        private const string toolTipTextKey = "ToolTipText";
        private const string moduleNameKey = "ModuleName";
        const string displayNameKey = "DisplayName";
        const string reportInfoNameKey = "ReportInfo.Name";
        private const string iconKey = "Icon";
        private const string fontKey = "Font";
        private const string groupNameKey = "GroupName";
        private const string descriptionKey = "Description";
        private const string textObjectKey = "TextObject";
        private const string pictureObjectKey = "PictureObject";
        private const string imageKey = "Image";
        private const string valueKey = "Value";
        private const string programKey = "Program";
        private const string parametersKey = "Parameters";
        private const string shellKey = "Shell";
        private const string webLocalizationKey = "WebLocalization";
        private const string reportKey = "Report";
        private const int expectedColumnCount = 54;

        /// <summary>
        /// Translatable texts are public fields holding default wording; those containing {0} or
        /// {1} are format strings, so callers must supply one or two arguments to match.
        /// </summary>
        [Translatable] public string str_SelectFile = @"[Выберите файл...]";
        [Translatable] public string str_HideParametersButtonText = @"Скрыть параметры программы";
        [Translatable] public string str_ShowParametersButtonText = @"Показать параметры программы";
        [Translatable] public string str_of = @"из";

        [Translatable] public string str_ImageFiles = @"Файлы изображений";
        [Translatable] public string str_AllFiles = @"Все файлы";
        [Translatable] public string str_ImageSizeReducedWarning =
            @"Изображение для приложения было уменьшено! Рекомендуемый размер не должен превышать 20 Кб, загружаемое изображение имеет размер {0} Кб.";

        [Translatable] public string str_ElementsNotFoundWarning = @"В файле не были найдены элементы!";

        [Translatable] public string str_SaveCurrentLanguageFileQuestion =
            @"Вы не сохранили внесенные изменения. Сохранить текущий файл перевода?";

        [Translatable] public string str_CreateOrOpenLanguagesFolderError =
            @"Во время создания (открытия) папки Languages произошла ошибка: {0}";

        /// <summary>
        /// Format string with two placeholders, so it needs exactly two arguments in that order.
        /// </summary>
        [Translatable] public string str_SaveLanguageFileError =
            @"Во время сохранения файла перевода {0} произошла ошибка: {1}";

        [Translatable] public string str_SaveSampleError =
            @"Во время сохранения примера файла перевода произошла ошибка: {0}";

        [Translatable] public string str_DeleteLanguageFileError = @"Во время удаления файла {0} произошла ошибка: {1}";

        [Translatable] public string str_ErrorCreateForms = @"Ошибка создания списка форм";
        [Translatable] public string str_ErrorCreateControls = @"Ошибка создания списка контролов";
        [Translatable] public string str_ExcelWorkbooks = @"Книги Excel";
        [Translatable] public string str_ErrorImport = @"Ошибка импорта";
        [Translatable] public string str_WarningImport = @"Предупреждение";
        [Translatable] public string str_IncorrectStruct = @"Ошибка структуры.";
        [Translatable] public string str_MissingColumnTranslate = @"Отсутствует столбец Translate";
        [Translatable] public string str_DuplicatePath =
            @"Найдены одинаковые пути к переводимым элементам на следующих страницах:";

        /// <summary>
        /// LoadLanguageData appends eleven entries here in a fixed order, each holding a caption,
        /// the group control it shows and its load and save delegates.
        /// </summary>
        private readonly List<CategoryEntry> categoryEntries = new List<CategoryEntry>();

        /// <summary>
        /// Readonly because the constructor hands this same instance to moduleLookUp as its data
        /// source; items are added to it later rather than the list being replaced.
        /// </summary>
        private readonly List<LangItem> languageItems = new List<LangItem>();

        private XmlDocument sampleDocument;

        private XmlDocument languageDocument;

        private XmlDocument translationDocument;
        private bool isFirstLoad = true;

        private readonly Type ControlBaseType = typeof(UserControl);
        private readonly Type moduleControlType = typeof(ModuleControl);
        private FlowLayoutPanel imagePanel;
        private readonly IComparer<Type> TypeComparer = new TypeByNameComparer();
        /// <summary>
        /// Captured from the designer height of listGroup in the constructor; if the constructor
        /// returns early in design mode it stays 0.
        /// </summary>
        private readonly int groupHeight;
        /// <summary>
        /// Holds the captions of seven of the eleven categories; built in LoadLanguageData, so it
        /// is null before that method runs.
        /// </summary>
        private HashSet<String> translatableKeys;

        private Control activeControl;

        private System.ComponentModel.IContainer components;
        private Label statusLabel;
        private TreeView elementTree;
        private OpenFileDialog imageDialog;
        private ContextMenuStrip treeContextMenu;
        private ToolStripMenuItem contextMenuItem;
        private GroupControl mainGroup;
        private TextEdit nameEdit;
        private Label nameLabel;
        private Label valueLabel;
        private TextEdit valueEdit;
        private GroupControl parametersGroup;
        private ComboBox directionCombo;
        private TextBox descriptionBox;
        private Label moduleLabel;
        private Label descriptionLabel;
        private GroupControl generalGroup;
        private GroupControl imagesGroup;
        private PictureBox imagePreview;
        private PictureBox iconPreview;
        private Label iconLabel;
        private Label imageLabel;
        private TextEdit firstTextEdit;
        private TextEdit firstTextCaption;
        private Label selectionLabel;
        private Label pathLabel;
        private GroupControl textGroup;
        private TextEdit secondTextEdit;
        private TextEdit captionEdit;
        private Label titleLabel;
        private Label captionLabel;
        private GroupControl memoGroup;
        private MemoEdit notesMemo;
        private MemoEdit commentMemo;
        private Label notesLabel;
        private Label commentLabel;
        private GroupControl reportGroup;
        private GroupControl programGroup;
        private GroupControl shellGroup;
        private MemoEdit fourthMemoEdit;
        private MemoEdit fifthMemoEdit;
        private Label parametersLabel;
        private Label resultLabel;
        private MemoEdit helpMemo;
        private MemoEdit exampleMemo;
        private Label helpLabel;
        private Label exampleLabel;
        private ComboBox fontCombo;
        private Label fontLabel;
        private Label sizeLabel;
        private TextEdit lastTextEdit;
        internal ComboBox languageCombo;
        internal CheckEdit overrideCheck;
        private LabelControl hintLabel;
        internal GroupControl languageGroup;
        private SimpleButton saveButton;
        private SimpleButton deleteButton;
        private Label sampleLabel;
        private SimpleButton openButton;
        private SimpleButton createButton;
        private SimpleButton importButton;
        private SimpleButton clearButton;
        private GroupControl listGroup;
        private GroupControl advancedGroup;
        private CheckEdit ignoreAmpersandPrefixCheck;
        private CheckEdit enabledCheck;
        private CheckEdit boldCheck;
        private GroupControl formatGroup;
        private CheckEdit italicCheck;
        private CheckEdit lookAtOriginalPropertiesCheck;
        private CheckEdit lookAtElementNamesCheck;
        private CheckEdit lookAtClassNamesCheck;
        private TextEdit findTextEdit;
        private CheckEdit advancedSearchCheck;
        private CheckEdit autoSaveCheck;
        private CheckEdit excelCheck;
        private GroupControl filterGroup;
        private LookUpEdit moduleLookUp;
        private GroupControl extraGroup;
        private TextEdit hintEdit;
        private Label urlLabel;
        private Label versionLabel;
        private TextEdit labelEdit;
        private CheckEdit defaultCheck;
        private GroupControl localizationGroup;
        private SimpleButton browseButton;
        private PictureBox bannerPreview;
        private PictureBox logoPreview;
        private Label logoLabel;
        private Label bannerLabel;
        private OpenFileDialog openImageDialog;
        private BackgroundWorkerWithToken loadWorker;
        private ProgressPanel loadingPanel;
        private SplitContainerControl splitContainer;
        private ToolStripMenuItem exportMenuItem;
        private SaveFileDialog saveExcelDialog;
        private ToolStripMenuItem importMenuItem;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// Builds the designer controls first, because every later line reads or wires a control
        /// that InitializeComponent creates.
        /// </summary>
        public TranslatorForm() {
            InitializeComponent();
            // In design mode the runtime wiring is skipped, leaving groupHeight at 0, the lookup
            // unbound and TranslatorSettings as the default instance.
            if (DesignMode) {
                return;
            }

            // Reruns UpdateControlStates whenever the advanced-search check is toggled.
            advancedSearchCheck.CheckedChanged += UpdateControlStates;
            // Readonly field, so this is the only place it can be set.
            groupHeight = listGroup.Height;
            moduleLookUp.Properties.DataSource = languageItems;
            TranslatorSettings = AppStartup.TranslatorSettings;
        }

        /// <summary>
        /// Runs the remaining runtime setup: font lists, category table, language items, settings
        /// and the initial empty selection, in that order.
        /// </summary>
        private void LoadLanguageData(object sender, EventArgs e) {
            if (DesignMode) {
                return;
            }

            // Font names from the image resources go into languageCombo; a null result leaves that
            // combo unfilled instead of throwing in AddRange.
            string[] fonts = AppStartup.ImageResources.GetFonts();
            if (fonts != null) {
                languageCombo.Items.AddRange(fonts);
            }

            // Registers the same resource fonts for drawing, independent of whether GetFonts
            // returned anything.
            AppStartup.ImageResources.AddFontsToCanvas();
            // Order matters only as list order: the extraGroup entry is first and the shellGroup
            // entry last, with two delegates per entry for loading and saving that panel's value.
            categoryEntries.Add(new CategoryEntry(str_Print, extraGroup, BindLabelAttribute, SaveHintAttribute));
            categoryEntries.Add(new CategoryEntry(str_Panel, localizationGroup, LoadImagePair, SaveImageAttribute));
            categoryEntries.Add(new CategoryEntry(str_TextBox, mainGroup, BindNameAttribute, SaveNameAttribute));
            categoryEntries.Add(new CategoryEntry(str_CheckBox, parametersGroup, BindDirectionAttribute, SaveDirectionAttribute));
            categoryEntries.Add(new CategoryEntry(str_DataGridView, generalGroup, LoadIconPair, SaveIconAttribute));
            categoryEntries.Add(new CategoryEntry(str_RadioButton, imagesGroup, LoadFirstTextValue, SaveFirstTextValue));
            categoryEntries.Add(new CategoryEntry(str_GroupBox, textGroup, LoadSecondTextValue, SaveSecondTextValue));
            categoryEntries.Add(new CategoryEntry(str_LabelAndLinkLabel, memoGroup, LoadThirdMemoValue, SaveThirdMemoValue));
            categoryEntries.Add(new CategoryEntry(str_MainForm, reportGroup, LoadFourthMemoValue, SaveFourthMemoValue));
            categoryEntries.Add(new CategoryEntry(str_ComboBox, programGroup, LoadSixthMemoValue, SaveSixthMemoValue));
            categoryEntries.Add(new CategoryEntry(str_Button, shellGroup, LoadSelectionValue, SaveSelectionValue));
            // Resolves ILocale within the container's current scope and lowercases it, so a locale
            // of "EN" yields "en".
            string languageName = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>().Locale.ToLower();
            // For "en" this becomes intLanguagesFolder + "\en.xml", the sample path for the
            // current language.
            string sample = GlobalSettings.intLanguagesFolder + "\\" + languageName + ".xml";
            // The current language is always added first, using the embedded default localization
            // resource and the localized application name, with the final flag false.
            languageItems.Add(new LangItem(languageName, sample, AGLocalization.Properties.Resources.default_localization_file,
                AppStartup.AppSettings.GetLocalizedApplicationName(), false));
            // Items from FindLanguageItems and then ReadLanguageItems follow the current-language
            // item in the lookup list, both given the same lowercased name.
            languageItems.AddRange(FindLanguageItems(languageName));
            languageItems.AddRange(ReadLanguageItems(languageName));

            // The application's default font string is listed first, followed by each installed
            // family that supports the Regular style; families without Regular are left out.
            fontCombo.Items.Add(AppStartup.AppSettings.default_font_str);
            foreach (FontFamily font in FontFamily.Families.Where(f => f.IsStyleAvailable(FontStyle.Regular))) {
                fontCombo.Items.Add(font.Name);
            }

            // Settings are applied only after both combos are filled, so ApplySettings sees their
            // full item lists.
            ApplySettings(TranslatorSettings);
            // Passing null resets the module detail area to its no-selection state.
            UpdateModuleDetails(null);
            // Clearing the selection makes the lookup show NullText, which is set to the
            // select-file prompt just below.
            moduleLookUp.ItemIndex = -1;
            // The split container stays disabled until a module is chosen from the lookup.
            DisableSplitContainer();
            moduleLookUp.Properties.NullText = str_SelectFile;
            // A new set is created on every call; because it is a HashSet, captions with identical
            // text collapse into one entry. str_Panel, str_CheckBox, str_DataGridView and
            // str_Button are not added.
            translatableKeys = new HashSet<String>();
            translatableKeys.Add(str_Print);
            translatableKeys.Add(str_TextBox);
            translatableKeys.Add(str_RadioButton);
            translatableKeys.Add(str_GroupBox);
            translatableKeys.Add(str_LabelAndLinkLabel);
            translatableKeys.Add(str_MainForm);
            translatableKeys.Add(str_ComboBox);
        }

    }
}
