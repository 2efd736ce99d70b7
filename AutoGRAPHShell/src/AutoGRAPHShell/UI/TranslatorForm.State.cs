using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;
using LocalizationStorage = AutoGRAPHShell.UI.Classes.LocalizationStorage;
using ModuleClassInfo = AutoGRAPHShell.UI.Classes.ModuleClassInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    // The state of the translator window that the first commit's 031 copy uses and doesn't declare: its texts, the
    // element and attribute names of the translation documents, the documents being built, the constructor and the
    // handlers InitializeComponent attaches, and the small helpers the tree builders call.
    public partial class TranslatorForm
    {
        #region Names in the translation documents

        /// <summary>Element that groups the forms and controls of an assembly or module.</summary>
        private const string FormEntryNodeName = "Forms";
        private const string constAttributeNameToTranslate = "Text";
        private const string constAttributeNameHeader = "Header";
        private const string constAttributeNameToolTip = "ToolTip";
        private const string constAttributeNameName = "Name";
        private const string constAttributeNameType = "Type";
        private const string constTypeNameTextString = "TextString";

        /// <summary>Images of the element tree (iconList); ApplyNodeStatus adds 7 for untranslated, 14 for partly translated.</summary>
        private enum imageIndexes
        {
            Folder = 0,
            Field = 1,
            Module = 2,
            Container = 3,
            Edit = 4,
            Text = 6
        }

        #endregion

        #region Texts

        [Translatable] public string str_of = @" из ";
        [Translatable] public string str_ImageFiles = @"Файлы изображений";
        [Translatable] public string str_AllFiles = @"Все файлы";
        [Translatable] public string str_ImageSizeReducedWarning = @"Изображение было уменьшено до размера ";
        [Translatable] public string str_ElementsNotFoundWarning = @"В файле не были найдены элементы!";
        [Translatable] public string str_HideParametersButtonText = @"Скрыть параметры поиска";
        [Translatable] public string str_ShowParametersButtonText = @"Показать параметры поиска";
        [Translatable] public string str_SaveCurrentLanguageFileQuestion = @"Вы не сохранили внесенные изменения. Сохранить текущий файл перевода?";
        [Translatable] public string str_CreateOrOpenLanguagesFolderError = @"Во время создания (открытия) папки Languages произошла ошибка:";
        [Translatable] public string str_SaveLanguageFileError = @"Во время сохранения файла перевода произошла ошибка:";
        [Translatable] public string str_SaveSampleError = @"Во время сохранения примера файла перевода произошла ошибка:";
        [Translatable] public string str_DeleteLanguageFileError = @"Во время удаления файла перевода произошла ошибка:";
        [Translatable] public string str_ErrorCreateForms = @"Ошибка создания списка форм";
        [Translatable] public string str_ErrorCreateControls = @"Ошибка создания списка контролов";
        [Translatable] public string str_ExcelWorkbooks = @"Книги Excel";
        [Translatable] public string str_ErrorImport = @"Ошибка импорта";
        [Translatable] public string str_IncorrectStruct = @"Ошибка структуры.";
        [Translatable] public string str_MissingColumnTranslate = @"Отсутствует столбец Translate";

        #endregion

        #region State

        /// <summary>Window settings between runs (bounds, search, languages, selected node).</summary>
        public TranslatorSettings TranslatorSettings { get; private set; } = new TranslatorSettings();

        /// <summary>The language file (dictionary) chosen in LanguageLookUp.</summary>
        private LangItem currentLanguage;

        /// <summary>The source texts of the chosen dictionary, as the program holds them.</summary>
        private XmlDocument SampleDocument;

        /// <summary>The translation being made: same layout as SampleDocument, the translated texts only.</summary>
        private XmlDocument LanguageDocument;

        /// <summary>The same dictionary in the language chosen as the original (languageCombo), or null.</summary>
        private XmlDocument languageDocument;

        private System.Windows.Forms.Timer pollTimer;
        private TranslatorFindMode findMode;

        /// <summary>True while the tree of a dictionary is being built.</summary>
        private bool isInitialized;

        /// <summary>The control that had the focus when the tree started loading; it gets it back afterwards.</summary>
        private Control focusedControl;

        /// <summary>The translatable attributes, each with the group that edits it.</summary>
        private readonly List<AttributeBinding> translatableAttributes = new List<AttributeBinding>();

        /// <summary>Names of the attributes that the Excel export and import carry.</summary>
        private readonly HashSet<string> missingKeys = new HashSet<string>();

        /// <summary>Height of the search panel when it is fully open.</summary>
        private readonly int collapsedGroupHeight;

        /// <summary>Controls of this type are the modules' own: they are listed under their module, not with the forms.</summary>
        private readonly Type assignableType = typeof(ModuleControl);

        private readonly IComparer<Type> TypeComparer = new TypeByNameComparer();

        /// <summary>The dictionaries LanguageLookUp offers.</summary>
        private readonly List<LangItem> languageItems = new List<LangItem>();

        #endregion

        public TranslatorForm()
        {
            InitializeComponent();
            if (DesignMode) return;
            collapsedGroupHeight = leftPanelGroup.Height;
            LanguageLookUp.Properties.DataSource = languageItems;
            if (AppState.TranslatorOptions != null) TranslatorSettings = AppState.TranslatorOptions;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            if (DesignMode) return;

            languageCombo.Items.Add(string.Empty);
            languageCombo.Items.AddRange(AppState.MainWindow.GetTranslationLanguages().ToArray());

            // Each translatable attribute with the group that edits it (the groups' editors: the source text, the translation).
            translatableAttributes.Add(new AttributeBinding(constAttributeNameToTranslate, nameGroup, BindTranslationText, SaveTranslationText));
            translatableAttributes.Add(new AttributeBinding(constAttributeNameName, parametersGroup, LoadLabelAndValue, SaveValueAttribute));
            translatableAttributes.Add(new AttributeBinding(AGInterfaces.Reports.UtilsSys.Title, descriptionGroup, LoadTitleText, SaveTitleAttribute));
            translatableAttributes.Add(new AttributeBinding(AGInterfaces.Reports.UtilsSys.Description, reportGroup, LoadNoteAndDescription, SaveDescriptionAttribute));
            translatableAttributes.Add(new AttributeBinding(constAttributeNameToolTip, textObjectGroup, LoadTooltipAndRemarks, SaveRemarksAttribute));
            translatableAttributes.Add(new AttributeBinding(constAttributeNameHeader, pictureObjectGroup, LoadExampleAndHelp, SaveHelpAttribute));
            translatableAttributes.Add(new AttributeBinding(AGInterfaces.Reports.UtilsSys.Font, shellGroup, LoadFormatAndUnit, SaveUnitAttribute));
            translatableAttributes.Add(new AttributeBinding(StringDecoder.DecodeString("", 59386), optionsGroup2, BindCaptionText, SaveCaptionText));
            foreach (AttributeBinding binding in translatableAttributes) missingKeys.Add(binding.ElementName);
            // Not carried by the Excel export: the writing direction and the images.
            translatableAttributes.Add(new AttributeBinding("xml:space", fontGroup, BindRightToLeft, SaveRightToLeft));
            translatableAttributes.Add(new AttributeBinding(StringDecoder.DecodeString("", 63456), displayGroup, LoadImages, SavePreviewAttribute));
            translatableAttributes.Add(new AttributeBinding("Image", fileGroup, BindImage, SaveImage));

            string languageCode = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>().Locale.ToLower();
            languageItems.Add(new LangItem(languageCode, Path.Combine(GlobalSettings.intLanguagesFolder, languageCode + ".xml"),
                CommonDataStrings.DataPanel, CommonDataStrings.DataPanel));
            languageItems.AddRange(LoadLanguageItems(languageCode));
            languageItems.AddRange(EnumerateLanguages(languageCode));

            ApplySettings(TranslatorSettings);
            RefreshNodeDetails(null);
            LanguageLookUp.ItemIndex = -1;
            DisableMainSplitter();
            UpdateButtonsEnabled(this, EventArgs.Empty);
        }

        /// <summary>Shows the source title (in the original language when there is one) and its translation.</summary>
        private void LoadTitleText(XmlAttribute titleAttribute, XmlAttribute translatedAttribute)
        {
            imageEdit.Text = ResolveAttributeText(titleAttribute);
            iconEdit.TextChanged -= new EventHandler(OnTreeSelectionChanged);
            iconEdit.Text = GetAttributeValueOrEmpty(translatedAttribute);
            iconEdit.TextChanged += new EventHandler(OnTreeSelectionChanged);
        }

        private void OnHasOriginalLangCheckedChanged(object sender, EventArgs e)
        {
            languageCombo.Enabled = HasOriginalLangCheck.Checked;
            OnLanguageChanged(sender, e);
        }

        /// <summary>Whether the node matches the search text and mode the search panel sets.</summary>
        private bool IsSearchMatch(TreeNode node)
        {
            if (node == null || !(node.Tag is NodeTag tag)) return false;
            switch (findMode)
            {
                case TranslatorFindMode.OriginatedOnly:
                    return tag.SourceElement.Attributes.Count > 0 && tag.TargetElement.Attributes.Count == 0;
                case TranslatorFindMode.UntranslatedOnly:
                    return tag.SourceElement.Attributes.Count > tag.TargetElement.Attributes.Count;
                case TranslatorFindMode.TranslatedOnly:
                    break;
                default:
                    return true;
            }

            string text = FindTextBox.Text;
            if (string.IsNullOrEmpty(text)) return false;
            if (LookAtClassesCheck.Checked && TextMatches(tag.SourceElement.Name, text)) return true;
            if (LookAtElementsCheck.Checked && TextMatches(node.Text, text)) return true;
            if (LookAtOriginalCheck.Checked && tag.SourceElement.Attributes.Cast<XmlAttribute>().Any(a => TextMatches(a.Value, text))) return true;
            if (LookAtTranslationsCheck.Checked && tag.TargetElement.Attributes.Cast<XmlAttribute>().Any(a => TextMatches(a.Value, text))) return true;
            return false;
        }

        private bool TextMatches(string value, string text)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (IgnoreAmpersandCheck.Checked) value = value.Replace("&&", "\u0001").Replace("&", string.Empty).Replace("\u0001", "&");
            var comparison = MatchCaseCheck.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            if (!MatchWholeWordCheck.Checked) return value.IndexOf(text, comparison) >= 0;
            for (int index = value.IndexOf(text, comparison); index >= 0; index = value.IndexOf(text, index + 1, comparison))
            {
                bool startsWord = index == 0 || !char.IsLetterOrDigit(value[index - 1]);
                int end = index + text.Length;
                bool endsWord = end == value.Length || !char.IsLetterOrDigit(value[end]);
                if (startsWord && endsWord) return true;
            }
            return false;
        }

        /// <summary>
        /// The texts of the shell that the code holds as lists of strings of the main window (the items of its
        /// combo boxes): one group per list.
        /// </summary>
        private int ExtractCommonCodeLines(XmlElement source, XmlElement target, XmlElement existing, TreeNode parent)
        {
            int count = 0;
            ContainerControl mainWindow = AppState.MainWindow;
            if (mainWindow == null) return count;
            foreach (ComboBox combo in mainWindow.Controls.OfType<ComboBox>().Where(c => !string.IsNullOrWhiteSpace(c.Name)))
                count += BuildListNodes(source, target, existing, parent, combo.Items);
            return count;
        }

        /// <summary>The tree of a module dictionary: the module classes of the chosen module and what they show.</summary>
        private TreeNode GenerateReferenceNodeSchemeObject(out XmlDocument sample, out XmlDocument translation)
        {
            sample = new XmlDocument();
            translation = new XmlDocument();
            XmlDocument existingDocument = LoadExistingDocument();

            string elementName = XmlConvert.EncodeLocalName(currentLanguage.ModuleName);
            XmlElement sourceRoot = sample.CreateElement(elementName);
            XmlElement targetRoot = translation.CreateElement(elementName);
            XmlElement existingRoot = existingDocument?.SelectSingleNode(string.Format(LocalizationStorage.XPathIgnoreCaseFilter, elementName.ToLower())) as XmlElement;
            var rootNode = new TreeNode(sourceRoot.Name, (int)imageIndexes.Folder, (int)imageIndexes.Folder);

            int count = 0;
            var modules = GlobalSettingsConstructor.availableModules.Where(m => m.ModuleName == currentLanguage.ModuleName).ToList();
            modules.Sort(new ModuleClassInfoByTypeNameComparer());
            try
            {
                if (modules.Count > 0)
                    count = AddModuleNodes(sourceRoot, targetRoot, existingRoot, rootNode, modules[0].Assembly, modules, FilterCache.Instance.IsInModuleNamespace, existingRoot);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Translator: cannot read the module " + currentLanguage.ModuleName + ": " + ex.Message, ex);
            }

            sample.AppendChild(sourceRoot);
            translation.AppendChild(targetRoot);
            rootNode.Tag = new NodeTag(sourceRoot, targetRoot, count);
            ApplyNodeStatus(rootNode);
            return rootNode;
        }

        /// <summary>The tree of a reports dictionary: the menus and items the existing file describes.</summary>
        private TreeNode GenerateReferenceNodeReports(out XmlDocument sample, out XmlDocument translation)
        {
            sample = new XmlDocument();
            translation = new XmlDocument();
            XmlDocument existingDocument = LoadExistingDocument();

            string elementName = XmlConvert.EncodeLocalName(currentLanguage.ModuleName);
            XmlElement sourceRoot = sample.CreateElement(elementName);
            XmlElement targetRoot = translation.CreateElement(elementName);
            var rootNode = new TreeNode(sourceRoot.Name, (int)imageIndexes.Module, (int)imageIndexes.Module);

            int count = 0;
            if (existingDocument?.DocumentElement != null)
            {
                foreach (XmlNode child in existingDocument.DocumentElement.ChildNodes)
                    count += BuildXmlNodeTree(sourceRoot, targetRoot, rootNode, child);
            }

            sample.AppendChild(sourceRoot);
            translation.AppendChild(targetRoot);
            rootNode.Tag = new NodeTag(sourceRoot, targetRoot, count);
            ApplyNodeStatus(rootNode);
            return rootNode;
        }

        /// <summary>The file of the chosen dictionary as it is on disk, or null when it can't be read.</summary>
        private XmlDocument LoadExistingDocument()
        {
            var document = new XmlDocument { XmlResolver = null };
            try
            {
                document.Load(currentLanguage.FileName);
                return document;
            }
            catch
            {
                return null;
            }
        }

        #region Helpers of the tree builders

        /// <summary>Orders types by name.</summary>
        private sealed class TypeByNameComparer : IComparer<Type>
        {
            public int Compare(Type x, Type y) => string.CompareOrdinal(x?.Name, y?.Name);
        }

        /// <summary>Orders module classes by their type name.</summary>
        private sealed class ModuleClassInfoByTypeNameComparer : IComparer<ModuleClassInfo>
        {
            public int Compare(ModuleClassInfo x, ModuleClassInfo y) => string.CompareOrdinal(x?.TypeName, y?.TypeName);
        }

        /// <summary>The assembly whose forms and controls the shell dictionary lists.</summary>
        private sealed class AssemblyContext
        {
            public Assembly TargetAssembly;

            public bool IsInTargetAssembly(ModuleClassInfo module) => module.Assembly == TargetAssembly;
        }

        /// <summary>The module classes of the shell assembly: their types are listed under the modules, not with the shell.</summary>
        private sealed class ModuleNamespaceSearch
        {
            public List<ModuleClassInfo> Modules;

            public bool HasNoModuleForType(Type type) => !Modules.Any(module => FilterCache.Instance.IsInModuleNamespace(type, module));

            public bool HasNoModuleForNamespace(Type type) => HasNoModuleForType(type);
        }

        /// <summary>Holds the type filter of AddModuleNodes for the bindings of its modules.</summary>
        private sealed class ModuleFilterHolder
        {
            public Func<Type, ModuleClassInfo, bool> ModuleTypeFilter;
        }

        /// <summary>One module class of AddModuleNodes with the filter that picks its own types.</summary>
        private sealed class ModuleBinding
        {
            public ModuleFilterHolder Context;
            public ModuleClassInfo Module;

            public bool InvokeFilter(Type type) => Context.ModuleTypeFilter(type, Module);

            public bool InvokeFilterAlt(Type type) => Context.ModuleTypeFilter(type, Module) && !typeof(ModuleControl).IsAssignableFrom(type);
        }

        /// <summary>Whether a control type is one of ExcludedTypes (compared with BaseType, the control's own type).</summary>
        private sealed class AssignableTypeMatcher
        {
            public Type BaseType;

            public bool IsAssignableToBase(Type type) => type.IsAssignableFrom(BaseType);
        }

        /// <summary>Walks the tree along the path of the node selected last time (the elements of its XPath).</summary>
        private sealed class NodeMatcher
        {
            public XmlNodeList Nodes;
            public int Index;
            public Func<TreeNode, bool> NodeFilter;

            public bool MatchesNodeElement(TreeNode node) => node.Tag is NodeTag tag && tag.SourceElement == Nodes[Index];
        }

        /// <summary>
        /// The dictionaries of user reports in the languages folder: UserReports.&lt;language&gt;.xml there and in
        /// the folders of the report modules.
        /// </summary>
        private sealed class LangItemEnumerator : IEnumerable<LangItem>
        {
            private readonly int state;

            public LangItemEnumerator(int state)
            {
                this.state = state;
            }

            /// <summary>The language code the dictionaries are for.</summary>
            public string Language;

            public IEnumerator<LangItem> GetEnumerator()
            {
                string fileName = "UserReports." + Language + ".xml";
                string path = Path.Combine(GlobalSettings.intLanguagesFolder, fileName);
                if (File.Exists(path))
                    yield return new LangItem(Language, path, "UserReports", "UserReports", true);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>The filters the tree builders apply to fields, properties, types and layout items.</summary>
        private sealed class FilterCache
        {
            public static readonly FilterCache Instance = new FilterCache();

            /// <summary>The filter ExportLayoutItems made once.</summary>
            public static Func<BaseLayoutItem, bool> LayoutItemFilter;

            public bool IsTranslatableField(FieldInfo field) => field.IsDefined(typeof(TranslatableAttribute), true);

            public bool IsTranslatableStringProperty(PropertyInfo property) => property.PropertyType == typeof(string) && property.CanRead
                && property.GetIndexParameters().Length == 0 && property.IsDefined(typeof(TranslatableAttribute), true);

            public bool HasTranslatableAttribute(Type type) => !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
                && type.GetFields().Any(IsTranslatableField);

            public bool IsInModuleNamespace(Type type, ModuleClassInfo module)
            {
                string moduleNamespace = module.Type.Namespace;
                return type.Namespace != null && moduleNamespace != null
                    && (type.Namespace == moduleNamespace || type.Namespace.StartsWith(moduleNamespace + ".", StringComparison.Ordinal));
            }

            public bool IsTranslatableLayoutItem(BaseLayoutItem item) => !string.IsNullOrWhiteSpace(item.Name) && !string.IsNullOrWhiteSpace(item.Text);

            public bool IsContainerField(FieldInfo field) => typeof(System.ComponentModel.IContainer).IsAssignableFrom(field.FieldType);
        }

        /// <summary>Names and filters of the dictionaries.</summary>
        private static class CommonDataStrings
        {
            /// <summary>Module name of the shell's own dictionary.</summary>
            public const string DataPanel = "AutoGRAPHShell";
            public const string Culture = "Culture";
            public const string Name = "Name";
            public const string ImageFilter = " (*.gif, *.png, *.jpeg, *.jpg, *.tiff, *.tif)|*.gif;*.png;*.jpeg;*.jpg;*.tiff;*.tif|";
            public const string AllFilesFilter = " (*.*)|*.*";
        }

        #endregion
    }
}
