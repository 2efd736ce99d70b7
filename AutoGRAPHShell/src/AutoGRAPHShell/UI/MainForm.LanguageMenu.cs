/*
 * Builds the language choice menu from the language info XML files, removes entries from the extra
 * languages menu by tag, and saves the shell's settings when the main form closes.
 * RebuildLanguageMenu reads each file, creates a sorted check item through CreateLanguageMenuItem,
 * and writes the chosen code into AppState.AppSettings.SelectedLang. OnFormClosing later reads
 * that value back and passes it into CreateSettingsStore. The store it builds, holding the scheme,
 * window, skin and recent-scheme state, is then persisted. A pending update may be offered once
 * the settings are saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.PartialExportScheme;
using AutoGRAPHShell.UI.StartForm;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region UI

        /// <summary>
        /// Clears nothing and only adds items to languageMenu. The current locale from the
        /// container decides which item becomes selectedLanguageItem. It returns early, leaving the
        /// selection untouched, when the folder is missing or no file produced an item.
        /// </summary>
        private void RebuildLanguageMenu()
        {
            BarCheckItem defaultItem = default;
            var languageFound = false;
            var languagesFolder = new DirectoryInfo(AutoGRAPHShell.Classes.GlobalSettings.intLanguagesFolder);
            if (!languagesFolder.Exists)
                return;

            // Only files ending in ".info.xml" are treated as language packs.
            var files = languagesFolder.GetFiles("*.info.xml");

            #region Сканируем xml файлы

            // This outer handler wraps the whole loop, so an exception that escapes a single file,
            // for example a name too short for the Substring below, ends the scan of the remaining
            // files.
            try
            {
                foreach (var file in files)
                {
                    // The language code is the two characters at offset 15 of the file name,
                    // upper-cased; codes that StringExtenders cannot map to a culture are skipped.
                    var code = file.Name.Substring(15, 2).ToUpper();

                    if (StringExtenders.getCultureInfoByTwoLetter(code) == null) continue;

                    try
                    {
                        #region Читаем xml

                        var document = new XmlDocument();
                        // With no resolver, the document loads without fetching external entities
                        // or DTDs.
                        document.XmlResolver = null;
                        //Обработка исключения загрузки файла
                        try
                        {
                            document.Load(file.FullName);
                        }
                        catch
                        {
                            document = null;
                        }

                        #endregion

                        // A file whose root element is not autographLanguage adds no menu item.
                        if (!(document.SelectSingleNode("autographLanguage") is XmlElement root))
                            continue;

                        #region Инициализация имен

                        var context = document.SelectSingleNode("autographLanguage/context") as XmlElement;
                        var languageNameElement = context?.SelectSingleNode("languageName") as XmlElement;

                        // The Name attribute of the root becomes the caption suffix, and
                        // context/languageName@value is kept in the item's Tag beside the code.
                        var displayName = root.GetAttribute("Name");
                        var languageName = languageNameElement?.GetAttribute("value");

                        #endregion

                        var item = CreateLanguageMenuItem(code, languageName, displayName);
                        languageFound = true;

                        // Если это язык по-умолчанию - поди его найди
                        if (code == AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale)
                            defaultItem = item;

                        #region Glyph

                        // The optional Glyph attribute holds a base64-encoded image; a decoding or
                        // image error is only logged and the item stays without an icon.
                        var glyphAttribute = root.GetAttributeNode("Glyph");
                        if (glyphAttribute != null)
                        {
                            try
                            {
                                using (var stream = new MemoryStream(Convert.FromBase64String(glyphAttribute.Value)))
                                using (var source = new Bitmap(stream))
                                {
                                    // The bitmap is copied because a Bitmap built from a stream
                                    // needs that stream open, and both are disposed at the end of
                                    // the using blocks.
                                    Bitmap glyph = new Bitmap(source);
                                    // Only images at most 16×16 are used; a 24×16 image, for
                                    // example, is discarded.
                                    if ((glyph.Width <= 16) && (glyph.Height <= 16)) item.Glyph = glyph;
                                }
                            }
                            catch (Exception ex)
                            {
                                AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Не удалось установить Glyph: " + ex.Message);
                            }
                        }

                        #endregion
                    }
                    catch (Exception ex)
                    {
                        AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Не удалось присоединить language packs: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogWarn(StringDecoder.DecodeString("", 57437) + ex.Message);
            }

            #endregion

            if (!languageFound)
                return;

            // When no file matched the current locale, a fallback item is created with the locale
            // as code, str_RebootShellQuestion in the Tag's name slot and "en-US" as caption
            // suffix.
            if (defaultItem is null)
            {
                selectedLanguageItem = CreateLanguageMenuItem(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale, AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RebootShellQuestion, "en-US");

                selectedLanguageItem.Glyph = Properties.Resources.BitmapResource015;
            }
            else
            {
                selectedLanguageItem = defaultItem;
            }

            // SelectedLang takes Item1 of the Tag, which is the code passed to
            // CreateLanguageMenuItem.
            AppState.AppSettings.SelectedLang = ((Tuple<string, string>)selectedLanguageItem.Tag).Item1;
        }

        /// <summary>
        /// Creates one check item and inserts it into languageMenu in code order within the first
        /// group. The Tag is a (code, languageName) tuple that other methods cast back, so every
        /// item here must keep that Tag type.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem CreateLanguageMenuItem(string code, string languageName, string displayName)
        {
            BarItemLink link = default;
            var item = new BarCheckItem(barManager);
            item.Name = "languagesMenu_" + code + StringDecoder.DecodeString("", 59337);
            item.Caption = code;
            // The caption is the code alone, or "code \ displayName" when a display name is
            // present, for example "DE \ Deutsch".
            if (!string.IsNullOrWhiteSpace(displayName))
                item.Caption = item.Caption + " \\ " + displayName;
            item.Tag = new Tuple<string, string>(code, languageName);
            item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            item.ItemClick += OnLanguageItemClick;
            // Giving every language item GroupIndex 2 makes them one radio group, so checking one
            // unchecks the others.
            item.GroupIndex = 2;

            // Looks for the link to insert before: the first one whose code sorts at or after the
            // new code, stopping early at a null link or a group start. With DE and FR present,
            // adding EN passes DE ("EN" > "DE") and stops at FR, so EN lands between them.
            foreach (LinkPersistInfo persistInfo in languageMenu.LinksPersistInfo)
            {
                link = persistInfo.Link;
                if (link == null) break;
                if (link.BeginGroup) break;
                if (code.CompareTo(((Tuple<string, string>)persistInfo.Item.Tag).Item1) <= 0) break;
            }

            languageMenu.InsertItem(link, item);
            return item;
        }
        /// <summary>
        /// Returns null when both dates equal DateTime.MinValue. Otherwise it returns one line per
        /// set date, each starting with a newline, in the form "label - date". Dates are converted
        /// to local time and shown in the current culture's full date-time pattern.
        /// </summary>
        private string GetSchemeTimestamps(AGScheme scheme, string createdLabel, string modifiedLabel)
        {
            string result = default;

            if (scheme.Created != DateTime.MinValue)
                result = result + string.Format("{0}{1} - {2}", Environment.NewLine, createdLabel, scheme.Created.ToLocalTime().ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));

            if (scheme.Modified != DateTime.MinValue)
                result = result + string.Format("{0}{1} - {2}", Environment.NewLine, modifiedLabel, scheme.Modified.ToLocalTime().ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));

            return result;
        }

        /// <summary>
        /// Removes the tags in the given order, one RemoveLanguageItem call per tag; an empty array
        /// does nothing.
        /// </summary>
        private void RemoveLanguageItems(params string[] tags)
        {
            string tag;

            for (var index = 0; index < tags.Length; index++)
            {
                tag = tags[index];
                RemoveLanguageItem(tag);
            }
        }
        /// <summary>
        /// Removes at most one link whose string Tag equals the tag, searching top-level links
        /// first and then one level into BarSubItem categories. It stops right after each removal,
        /// so the link collection being enumerated is not walked again after it changed.
        /// </summary>
        private void RemoveLanguageItem(string tag)
        {
            foreach (BarItemLink link in extraLanguagesMenu.ItemLinks)
            {
                var current = link;

                // Если тэг совпадает с искомым, то удаляем
                if (current.Item.Tag is string && (string)current.Item.Tag == tag)
                {
                    extraLanguagesMenu.ItemLinks.Remove(current);
                    break;
                }

                // Если это не Категория, то пропускаем
                if (!(current.Item is BarSubItem)) continue;

                var category = (BarSubItem)current.Item;
                foreach (BarItemLink subLink in category.ItemLinks)
                {
                    if (!(subLink.Item.Tag is string)) continue;

                    // Если тэг совпадает с искомым, то удаляем
                    if ((string)subLink.Item.Tag == tag)
                    {
                        category.ItemLinks.Remove(subLink);

                        // Если после удаления не осталось элементов, то удаляем и саму категорию
                        if (category.ItemLinks.Count == 0) extraLanguagesMenu.ItemLinks.Remove(current);

                        return;
                    }
                }
            }
        }
        #endregion

        #region Other events

        /// <summary>
        /// The sender must be a UserLookAndFeel, because the cast throws for any other type.
        /// </summary>
        private void OnStyleChanged(object sender, EventArgs e)
        {
            InstalledModuleExtenders.LoadBorderPens((UserLookAndFeel)sender);
        }

        /// <summary>
        /// Closing is aborted when the user declines the scheme save confirmation, and
        /// CloseConfirmed is reset to false. For an ApplicationExitCall close, the method returns
        /// before window parameters and settings are saved.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;

            if (!AppState.ConfirmSchemeSaveOnClose(AppState.AppSettings, default(SchemeOpenMode)))
            {
                AppState.CloseConfirmed = false;
                e.Cancel = true;
                return;
            }

            AutoGRAPHShell.Classes.GlobalSettings.LogDebug("Форма АСУ закрывается. CloseReason: " + e.CloseReason.ToString());

            updaterForm.ResetControlStates();

            // Exits started by an application exit call skip the settings save and update prompt
            // below.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
                return;

            #region Save Form Parameters

            // Open constructor and translator windows store their parameters first, so the
            // settings store built next contains their current state.
            AppState.ActiveConstructorForm?.setParametersBeforeClosing();
            AppState.TranslatorWindow?.SetParametersBeforeClosing();

            #endregion

            ShellSettingsStore store;

            store = CreateSettingsStore(AppState.AppSettings, AppState.AppSettings.SelectedLang, rightToLeftItem.Checked ? RightToLeft.Yes : RightToLeft.No, showConstructorItem.Checked, translateItem.Checked, RecentlyUsedSchemes, AppState.TranslatorOptions);

            AppState.PersistShellSettings(AppState.AppSettings, store);

            // The offer to install downloaded updates comes only after settings are persisted;
            // answering Yes starts the update.
            if (updaterForm != null && updaterForm.HasPendingPackages())
            {
                if (XtraMessageBox.Show(LookAndFeel, str_UpdatesAreDownloaded, str_Updates, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    updaterForm.StartUpdate();
            }
        }

        /// <summary>
        /// Fills a new ShellSettingsStore from current application state. The language is stored
        /// only when it is not blank. Constructor and translator settings are included only when
        /// their Bounds are not empty, so windows that never got a size leave those parts unset.
        /// </summary>
        private ShellSettingsStore CreateSettingsStore(AutoGRAPHShell.UI.Classes.GlobalSettings settings,
            string language, RightToLeft rightToLeft, bool constructorVisible, bool translatorVisible, List<Guid> recentlyUsedSchemes, TranslatorSettings translatorSettings)
        {
            var store = new ShellSettingsStore(); //Объект, который будем сериализовать на выход

            store.ShowStartFormAtStartup = StartForm.StartForm.ShowAtStartup; // Начальный экран при запуске
            store.PartialExportSchemeFormSize = PartialExportSchemeForm.SavedSize;

            var scheme = settings.CurrentScheme;
            if (scheme != null)
            {
                store.schemeFileName = settings.CurrentScheme.Name;
                store.schemeGUID = settings.CurrentScheme.GUID; // GUID от схемы нужно запоминать, даже если схема не сохранена
            }
            if (!string.IsNullOrWhiteSpace(language)) store.langName = language; // Запоминаем выбранный язык интерфейса
            // The right-to-left choice is stored as the enum's name, "Yes" or "No".
            store.RTL = rightToLeft.ToString();
            store.schemeSettings = StoreBuilderExtensions.CreateSchemeSettingsStore(); // Настройки схемы
            store.skinName = lookAndFeel.LookAndFeel.SkinName;
            if (AppState.ConstructorOptions != null) // Окно "Конфигуратор"
            {
                var bounds = AppState.ConstructorOptions.Bounds;
                if (!bounds.IsEmpty)
                {
                    store.ConstructorSettings = AppState.ConstructorOptions;
                    store.ConstructorSettings.Visible = constructorVisible;
                    var editCaptionSize = AppState.ConstructorOptions.EditCaptionSize;

                    if (!editCaptionSize.IsEmpty)
                    {
                        store.ConstructorSettings.EditCaptionSize = AppState.ConstructorOptions.EditCaptionSize;
                        store.ConstructorSettings.EditCaptionViewMode = AppState.ConstructorOptions.EditCaptionViewMode;
                    }
                }
            }
            if (translatorSettings != null)  // Окно "Транслятор"
            {
                var bounds = translatorSettings.Bounds;
                if (!bounds.IsEmpty)
                {
                    // A new TranslatorSettings is built from the passed settings, so setting
                    // Visible on it leaves the caller's object as it is.
                    store.TranslatorSettings = new TranslatorSettings(translatorSettings);
                    store.TranslatorSettings.Visible = translatorVisible;
                }
            }
            store.pageSettings = AppState.ProtectedData; // Параметры страниц
            store.recentlyUsedSchemes = recentlyUsedSchemes; // Список последних открывавшихся схем

            return store;
        }

        private void OnExitItemClick(object sender, ItemClickEventArgs e)
        {
            // Exits by closing the main form rather than ending the application directly.
            Close();
        }

        #endregion
    }
}
