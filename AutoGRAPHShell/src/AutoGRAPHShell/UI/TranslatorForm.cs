/*
 * Runs the translator window: it restores and stores its layout and search options through
 * TranslatorSettings, lists per-module language files, and writes the edited language document to
 * disk. Every save or delete first needs a current language, and saving also creates its folder.
 * Report languages only copy the text attributes of UI elements into the file already on disk,
 * while other languages save the whole document. After each save or delete, the language's
 * Modified flag and the Save and Delete buttons are set to match each other. Closing asks about
 * unsaved changes, and after the window closes its settings are written back and the shell drops
 * its reference to it.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Utilities;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        #region Internal

        /// <summary>
        /// Position, splitter and window state are restored only when the stored bounds are
        /// non-empty, so a first run keeps the designer layout. View mode and search options are
        /// applied in every case.
        /// </summary>
        void ApplySettings(TranslatorSettings settings)
        {
            Rectangle bounds = settings.Bounds;
            if (!bounds.IsEmpty)
            {
                Bounds = settings.Bounds;
                SplitContainer.SplitterPosition = settings.PanelWidth;
                WindowState = settings.WindowState;
            }
            ApplyViewMode(settings.FindViewMode);

            // The field is set before a radio check is chosen, and a value outside the four cases
            // leaves every find-mode check as designed.
            findMode = settings.FindMode;
            var tempFindMode = findMode;
            switch (tempFindMode)
            {
                case TranslatorFindMode.All: FindModeFirstCheck.Checked = true; break;
                case TranslatorFindMode.OriginatedOnly: FindModeSecondCheck.Checked = true; break;
                case TranslatorFindMode.TranslatedOnly: FindModeThirdCheck.Checked = true; break;
                case TranslatorFindMode.UntranslatedOnly: FindModeFourthCheck.Checked = true; break;
                default: break;
            }
            FindTextBox.Text = settings.FindText;
            MatchWholeWordCheck.Checked = settings.OptionsMatchWholeWord;
            MatchCaseCheck.Checked = settings.OptionsMatchCase;
            IgnoreAmpersandCheck.Checked = settings.OptionsIgnoreAmpersandPrefix;
            LookAtOriginalCheck.Checked = settings.LookAtOriginalProperties;
            LookAtTranslationsCheck.Checked = settings.LookAtTranslationProperties;

            LookAtElementsCheck.Checked = settings.LookAtElementNames;
            LookAtClassesCheck.Checked = settings.LookAtClassNames;

            // A blank OriginalLang leaves the check cleared and the language combo selection
            // unchanged.
            HasOriginalLangCheck.Checked = !string.IsNullOrWhiteSpace(TranslatorSettings.OriginalLang);
            if (HasOriginalLangCheck.Checked)
            {
                var entries = languageCombo.Items.OfType<string>().ToArray(languageCombo.Items.Count);
                languageCombo.SelectedIndex = entries.FindIndex(MatchesOriginalLanguage);
            }
        }

        /// <summary>
        /// Builds one LangItem per available module, skipping any module whose Path is "custom" in
        /// any letter case. The file is named ModuleName.languageCode.xml inside the languages
        /// folder, so module "Main" with code "de" gives "Main.de.xml". The query is lazy and runs
        /// again each time it is enumerated.
        /// </summary>
        static IEnumerable<LangItem> LoadLanguageItems(string languageCode)
        {
            return GlobalSettingsConstructor.availableModules.
              Where(mci => !"custom".EqualsIgnoreCase(mci.Path)).
              Select(mci => new { mci = mci, moduleName = mci.ModuleName }).
              Select(t => new { t, fileName = t.moduleName + "." + languageCode + ".xml" }).
              Select(t => new { t, path = Path.Combine(GlobalSettings.intLanguagesFolder, t.fileName) }).
              Select(t => new LangItem(languageCode, t.path, t.t.t.moduleName, t.t.t.mci.Caption));
        }

        /// <summary>
        /// Copies window, search and language state back into TranslatorSettings so that
        /// ApplySettings can restore them later. OnFormClosed calls it after the window has closed.
        /// </summary>
        public void SetParametersBeforeClosing()
        {
            var settings = TranslatorSettings;
            settings.WindowState = WindowState;
            // A minimized or maximized window keeps its normal-size rectangle in RestoreBounds, so
            // saving that stops the maximized size from being restored as normal bounds.
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            settings.Bounds = bounds;
            settings.PanelWidth = SplitContainer.SplitterPosition;
            if (currentLanguage != null) settings.ModuleName = currentLanguage.ModuleName;
            if (!isInitialized) settings.SelectedNodeXPath = GetSelectedNodeXPath();
            settings.FindMode = findMode;
            settings.FindText = FindTextBox.Text;
            settings.OptionsMatchWholeWord = MatchWholeWordCheck.Checked;
            settings.OptionsIgnoreAmpersandPrefix = IgnoreAmpersandCheck.Checked;
            settings.OptionsMatchCase = MatchCaseCheck.Checked;
            settings.LookAtOriginalProperties = LookAtOriginalCheck.Checked;
            settings.LookAtTranslationProperties = LookAtTranslationsCheck.Checked;
            settings.LookAtElementNames = LookAtElementsCheck.Checked;
            settings.LookAtClassNames = LookAtClassesCheck.Checked;
            // Keeps the first two characters of the combo text, so text starting "ru" stores "ru".
            // Text shorter than two characters stores null, which ApplySettings reads as no
            // original language.
            settings.OriginalLang = languageCombo.Text.Length >= 2 ? languageCombo.Text.Substring(0, 2) : null;
        }

        /// <summary>
        /// Each tree node's Tag is cast to NodeTag, and the XPath of its source XML element is
        /// returned. With no selected node the result is null.
        /// </summary>
        string GetSelectedNodeXPath()
        {
            var selectedTreeNode = elementTree.SelectedNode;
            if (selectedTreeNode != null)
                return ((NodeTag)selectedTreeNode.Tag).SourceElement.getElementXPath();
            return null;
        }

        /// <summary>
        /// Returns false when there is no current language. Otherwise it creates the directory part
        /// of the language file name if it is missing. If the name has no directory part, nothing
        /// is created and the result is true. A failure shows an error box and returns false.
        /// </summary>
        bool EnsureLanguagesFolder()
        {
            if (currentLanguage == null) return false;
            try
            {
                string path = Path.GetDirectoryName(currentLanguage.FileName);
                if (path != null)
                {
                    var di = new DirectoryInfo(path);
                    if (!di.Exists) di.Create();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A current language is required only to pass the folder check. The sample is then written
        /// as Sample.xml in the languages folder, and any error is shown in a message box.
        /// </summary>
        private void OnSaveSampleClicked(object sender, EventArgs e)
        {
            if (!EnsureLanguagesFolder()) return;
            try
            {
                SampleDocument.Save(GlobalSettings.intLanguagesFolder + "\\Sample.xml");
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_SaveSampleError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On success, Modified is cleared, Save is disabled and Delete is enabled, and the lookup
        /// is refreshed to show the new state. On failure the error is logged and shown, false is
        /// returned, and the buttons stay as they were.
        /// </summary>
        bool SaveLanguageFile()
        {
            if (!EnsureLanguagesFolder()) return false;
            try
            {
                // Errors inside SyncLanguageFileAttributes are only logged there, so for report
                // languages this branch always counts as a successful save.
                if (currentLanguage.IsReport) SyncLanguageFileAttributes();
                else LanguageDocument.Save(currentLanguage.FileName);
                GlobalSettings.LogDebug("Language file: " + currentLanguage.FileName);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Language file: " + currentLanguage.FileName + ".\r\nReason: " + ex.Message);
                XtraMessageBox.Show(str_SaveLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SaveButton.Enabled = currentLanguage.Modified = false;
            DeleteButton.Enabled = true;
            LanguageLookUp.Refresh();
            return true;
        }

        /// <summary>
        /// Loads the file already on disk and, for each form, control and menuitem element of
        /// LanguageDocument, finds the element at the same XPath in that file. It copies the text
        /// attribute into that element, and an element with no counterpart is skipped. A missing
        /// source attribute copies an empty string.
        /// </summary>
        void SyncLanguageFileAttributes()
        {
            try
            {
                var fileDocument = new XmlDocument();
                fileDocument.Load(currentLanguage.FileName);
                Dictionary<string, string> ui_elements_and_attributes = new Dictionary<string, string> { { "form", "text" }, { "control", "text" }, { "menuitem", "text" } };
                foreach (var elementNameAndAttributeName in ui_elements_and_attributes)
                {
                    foreach (XmlNode node in LanguageDocument.GetElementsByTagName(elementNameAndAttributeName.Key))
                    {
                        var element = node as XmlElement;
                        if (element == null) continue;
                        var path = element.getElementXPath();
                        var element2 = fileDocument.SelectSingleNode(path) as XmlElement;
                        if (element2 != null)
                        {
                            var text = element.GetAttribute(elementNameAndAttributeName.Value);
                            element2.SetAttribute(elementNameAndAttributeName.Value, text);
                        }
                    }
                }
                fileDocument.Save(currentLanguage.FileName);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Cannot update the language file: " + ex.Message + "\r\n" + ex.StackTrace, ex);
            }
        }

        /// <summary>
        /// An empty tree counts as unmodified. Otherwise the result comes from comparing Length and
        /// Depth of the root node's NodeTag.
        /// </summary>
        bool IsRootUnmodified()
        {
            int totalCount = elementTree.GetNodeCount(false);

            if (totalCount == 0) return true;
            var d = (NodeTag)elementTree.Nodes[0].Tag;
            return d.Length == d.Depth;
        }

        /// <summary>
        /// After a successful save the shell is made read-only and asked to prompt for a restart.
        /// </summary>
        private void OnSaveLanguageClicked(object sender, EventArgs e)
        {
            if (SaveLanguageFile())
            {
                AppState.IsReadOnly = true;
                AppState.PromptRebootShell(null);
            }
        }

        /// <summary>
        /// After a delete, the language is marked modified and Save is enabled so the content in
        /// memory can be written again. Delete is disabled because no file remains.
        /// </summary>
        private void OnDeleteLanguageClicked(object sender, EventArgs e)
        {
            if (currentLanguage == null) return;
            try
            {
                File.Delete(currentLanguage.FileName);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_DeleteLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SaveButton.Enabled = currentLanguage.Modified = true;
            DeleteButton.Enabled = false;
            LanguageLookUp.Refresh();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The question appears only when Save is enabled and either the root is modified or the
        /// language file exists. Otherwise the result stays None and closing goes on. If the user
        /// answers Yes but the save fails, the result is treated as Cancel.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            bool cancelAutoCancelClosingCheck = SaveButton.Enabled;

            DialogResult result = DialogResult.None;
            if (cancelAutoCancelClosingCheck && (!IsRootUnmodified() || currentLanguage != null && currentLanguage.Exists))
                result = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // IsReadOnly is set only when the user closed the window, not for other close
                // reasons.
                if (!SaveLanguageFile()) result = DialogResult.Cancel;
                else if (e.CloseReason == CloseReason.UserClosing) AppState.IsReadOnly = true;
            }

            // A cancelled close also clears CloseConfirmed on the shell state.
            if (result == DialogResult.Cancel)
            {
                AppState.CloseConfirmed = false;
                e.Cancel = true;
            }
            // This runs even when closing was cancelled above.
            DisposePollTimer();
        }
        /// <summary>
        /// Settings are saved first, and then TranslatorWindow is cleared so the shell sees the
        /// window as closed.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            SetParametersBeforeClosing();

            AppState.TranslatorWindow = null;
            AppState.MainWindow.RefreshSecondaryCheckState();
            AppState.PromptRebootShell(null);
        }

        /// <summary>
        /// Asks the module for its controls for this element type and settings type, with a null
        /// first argument and no flags. A null result adds nothing, and null entries are filtered
        /// out before the rest are appended to ctrls.
        /// </summary>
        void AddModuleControls(IAutoGRAPHModule module, List<ModuleControl> ctrls, ElementType elementType, SettingsType type, object element, object originalClient, object translationClient, object options)
        {
            var mcs = module.GetModuleControls(null, type, elementType, ModuleControlsFlags.None, element, originalClient, translationClient, options);
            if (mcs != null) ctrls.AddRange(mcs.Where(c => c != null));
        }
        #endregion
    }
}
