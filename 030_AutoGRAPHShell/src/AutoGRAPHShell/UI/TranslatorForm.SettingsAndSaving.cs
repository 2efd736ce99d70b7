/*
 * Moves the translator form's state to and from a TranslatorSettings object, writes or deletes the
 * current language file, and handles the close prompt. ApplySettings restores the saved layout,
 * search mode and check boxes, and SetParametersBeforeClosing reads them back into the settings
 * object. SaveLanguageFile and DeleteLanguageFile both depend on currentItem, and both set
 * saveButton, deleteButton and currentItem.Modified to opposite states. OnFormClosing uses
 * saveButton.Enabled as its unsaved-changes flag, calls SaveLanguageFile when the user agrees, and
 * can cancel the close.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Corrispondenze fra stringhe in una lingua diversa da quella originale.
    /// </summary>
    public partial class TranslatorForm : XtraForm
    {
        #region Proprietà

        /// <summary>
        /// Restituisce gli elementi di lingua dei moduli disponibili.
        /// </summary>
        /// <param name="pFileName">Nome della lingua.</param>
        static IEnumerable<LangItem> FindLanguageItems(string pFileName)
        {
            // One factory carries the language name for every module. The query is deferred LINQ,
            // so availableModules is filtered and mapped again each time the result is enumerated.
            // Each external module is mapped to its label, then a language key, then a file path,
            // then a LangItem.
            var factory = new LangItemFactory { LanguageName = pFileName };
            return GlobalSettingsConstructor.availableModules
                .Where(FilterCache.Instance.IsExternalModule)
                .Select(FilterCache.Instance.GetModuleLabel)
                .Select(factory.CreateLangKey)
                .Select(FilterCache.Instance.BuildLangFilePath)
                .Select(factory.CreateLangItem);
        }

        #endregion

        #region Metodi

        /// <summary>
        /// Carica nel form le caratteristiche di <see cref="TranslatorSettings"/>.
        /// </summary>
        /// <param name="settings">Oggetto che descrive le caratteristiche da caricare.</param>
        void ApplySettings(TranslatorSettings settings)
        {
            var st = settings.Bounds;
            // An empty Bounds leaves the current size, splitter position and window state
            // unchanged, so default settings do not shrink the form to zero size.
            if (!st.IsEmpty)
            {
                Bounds = st;
                splitContainer.SplitterPosition = settings.PanelWidth;
                WindowState = settings.WindowState;
            }
            ApplyViewMode(settings.FindViewMode);

            findMode = settings.FindMode;
            // Only one check box is set for each mode. Any other value sets none of them.
            switch (findMode)
            {
                case TranslatorFindMode.FindClasses:
                    excelCheck.Checked = true;
                    break;

                case TranslatorFindMode.FindOriginalProperties:
                    autoSaveCheck.Checked = true;
                    break;

                case TranslatorFindMode.FindTranslationProperties:
                    advancedSearchCheck.Checked = true;
                    break;

                case TranslatorFindMode.FindUI:
                    defaultCheck.Checked = true;
                    break;

                default:
                    break;
            }

            findTextEdit.Text = settings.FindText;

            lookAtClassNamesCheck.Checked = settings.LookAtClassNames;
            lookAtOriginalPropertiesCheck.Checked = settings.LookAtOriginalProperties;
            ignoreAmpersandPrefixCheck.Checked = settings.OptionsIgnoreAmpersandPrefix;
            // The override option is on whenever an original language is stored. Only then is the
            // combo moved to the entry picked by MatchesOriginalLanguage.
            overrideCheck.Checked = !string.IsNullOrWhiteSpace(TranslatorSettings.OriginalLang);
            lookAtElementNamesCheck.Checked = settings.LookAtElementNames;
            italicCheck.Checked = settings.LookAtTranslationProperties;
            enabledCheck.Checked = settings.OptionsMatchWholeWord;
            boldCheck.Checked = settings.OptionsMatchCase;
            if (overrideCheck.Checked)
            {
                var items = languageCombo.Items.OfType<string>().ToArray(languageCombo.Items.Count);
                languageCombo.SelectedIndex = items.FindIndex(MatchesOriginalLanguage);
            }
        }

        /// <summary>
        /// Aggiunge alla collezione gli elementi del modulo.
        /// </summary>
        /// <param name="module">Modulo che richiede i suoi elementi.</param>
        /// <param name="fillCollection">Collezione su cui creare gli elementi.</param>
        /// <param name="fType">Tipo dell'elemento contenuto.</param>
        /// <param name="settingsType">Tipo delle impostazioni del modulo.</param>
        /// <param name="parent">Parent oppure null.</param>
        /// <param name="parameter">Parametro opzionale oppure null.</param>
        /// <param name="controlFlags">Parametro opzionale oppure null.</param>
        /// <param name="outStatus">Parametro opzionale oppure null.</param>
        void AddModuleControls(IAutoGRAPHModule module, List<ModuleControl> fillCollection, ElementType fType,
                               SettingsType settingsType, object parent = null, object parameter = null,
                               object controlFlags = null, object outStatus = null)
        {
            // The first argument is always null and the flags are always None. The optional
            // arguments are passed through unchanged.
            var mControls = module.GetModuleControls(null, settingsType, fType, ModuleControlsFlags.None, parent, parameter, controlFlags, outStatus);

            // A null result adds nothing, and null entries in a non-null result are skipped.
            if (mControls != null)
            {
                fillCollection.AddRange(mControls.Where(mc => mc != null));
            }
        }

        /// <summary>
        /// Scrive in <see cref="TranslatorSettings"/> le caratteristiche correnti del form.
        /// </summary>
        public void SetParametersBeforeClosing()
        {
            var st = TranslatorSettings;

            st.WindowState = WindowState;
            // When the form is maximized or minimized, RestoreBounds is saved so that the next
            // ApplySettings restores a normal-sized window.
            st.Bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            st.PanelWidth = splitContainer.SplitterPosition;
            // The module name and selected node are kept from the previous settings when there is
            // no current item, or when the form is still in its first load.
            if (currentItem != null) st.ModuleName = currentItem.ModuleName;
            if (!isFirstLoad) st.SelectedNodeXPath = GetSelectedNodeXPath();

            st.FindMode = findMode;

            st.OptionsMatchCase = boldCheck.Checked;

            st.LookAtClassNames = lookAtClassNamesCheck.Checked;
            st.LookAtOriginalProperties = lookAtOriginalPropertiesCheck.Checked;
            st.LookAtTranslationProperties = italicCheck.Checked;
            st.OptionsIgnoreAmpersandPrefix = ignoreAmpersandPrefixCheck.Checked;
            st.OptionsMatchWholeWord = enabledCheck.Checked;
            st.FindText = findTextEdit.Text;
            st.LookAtElementNames = lookAtElementNamesCheck.Checked;
            // Only the first two characters of the combo text are stored. For example, text
            // beginning "en" stores "en". Text shorter than two characters stores null, which
            // turns the override option off on the next load.
            st.OriginalLang = languageCombo.Text.Length >= 2 ? languageCombo.Text.Substring(0, 2) : null;
        }

        /// <summary>
        /// Restituisce l'espressione XPath del nodo selezionato nella struttura.
        /// </summary>
        /// <returns>L'XPath del nodo selezionato oppure null.</returns>
        string GetSelectedNodeXPath()
        {
            var node = elementTree.SelectedNode;
            if (node == null) return null;
            // This assumes that every tree node's Tag is a NodeTag. Any other Tag would make the
            // cast throw.
            return ((NodeTag)node.Tag).SourceElement.getElementXPath();
        }

        /// <summary>
        /// Returns false when there is no current item, or when the folder of its file cannot be
        /// created (an error box is shown in that case). If the file name has no directory part,
        /// nothing is created and the result is true.
        /// </summary>
        bool EnsureLanguagesFolder()
        {
            if (currentItem == null) return false;
            try
            {
                var dirName = Path.GetDirectoryName(currentItem.FileName);
                if (dirName != null)
                {
                    var dir = new DirectoryInfo(dirName);
                    if (!dir.Exists) dir.Create();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        void SaveSampleFile(object sender, EventArgs e)
        {
            if (!EnsureLanguagesFolder()) return;
            try
            {
                // The path is built by string concatenation, so intLanguagesFolder must end with a
                // directory separator.
                sampleDocument.Save(GlobalSettings.intLanguagesFolder + "XmlSample.xml");
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_SaveSampleError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Salva la translation corrente e restituisce <b>true</b> in caso di successo.
        /// </summary>
        bool SaveLanguageFile()
        {
            if (!EnsureLanguagesFolder()) return false;
            try
            {
                // Report items are merged into the existing file through UpdateLanguageFile. Any
                // other item is saved by overwriting its file with the whole languageDocument.
                if (currentItem.IsReport)
                {
                    UpdateLanguageFile();
                }
                else
                {
                    languageDocument.Save(currentItem.FileName);
                }
                GlobalSettings.LogDebug("Dati della lingua salvati in " + currentItem.FileName);
            }
            catch (Exception exx)
            {
                GlobalSettings.LogError("Lingua: Impossibile salvare nei dati della lingua nel file " + currentItem.FileName + Environment.NewLine + "Errore: " + exx.Message);
                XtraMessageBox.Show(str_SaveLanguageFileError + Environment.NewLine + exx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // These lines run only after a successful save. They mark the item clean and disable
            // Save, allow Delete because the file now exists, and refresh the lookup so it shows
            // the new state.
            currentItem.Modified = saveButton.Enabled = false;
            deleteButton.Enabled = true;
            moduleLookUp.Refresh();
            return true;
        }

        /// <summary>
        /// Copia nel file della lingua gli attributi dei nodi corrispondenti di <see cref="languageDocument"/>.
        /// </summary>
        private void UpdateLanguageFile()
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(currentItem.FileName);
                // Each key is a tag name and its value is the attribute copied for that tag. For
                // example, a text element copies its name attribute, while header and caption
                // elements copy their text attribute.
                var openedDocument = new Dictionary<string, string>
                {
                    { "text", "name" }, { "header", "text" }, { "caption", "text" }
                };
                foreach (var translatableNodes in openedDocument)
                {
                    foreach (XmlNode node in languageDocument.GetElementsByTagName(translatableNodes.Key))
                    {
                        var element2 = node as XmlElement;
                        if (element2 == null) continue;
                        // Elements are matched by their XPath in languageDocument. Nodes with no
                        // counterpart in the file on disk are skipped instead of being added.
                        var element = doc.SelectSingleNode(element2.getElementXPath()) as XmlElement;
                        if (element == null) continue;
                        element.SetAttribute(translatableNodes.Value, element2.GetAttribute(translatableNodes.Value));
                    }
                }
                doc.Save(currentItem.FileName);
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown, so SaveLanguageFile goes on to its
                // success steps even when this merge fails.
                GlobalSettings.LogError("translation_save" + ex.Message + Environment.NewLine + ex.StackTrace, ex, null);
            }
        }

        /// <summary>
        /// Restituisce un valore che indica se la struttura non è cambiata.
        /// </summary>
        bool IsTreeUnchanged()
        {
            // An empty tree counts as unchanged. Otherwise the result compares ChildCount with
            // Depth on the first root node's tag.
            if (elementTree.GetNodeCount(false) == 0) return true;
            var current = (NodeTag)elementTree.Nodes[0].Tag;
            return current.ChildCount == current.Depth;
        }

        #endregion

        void SaveAndClose(object sender, EventArgs e)
        {
            // The restart is requested only after a successful save. If the save fails, the form
            // stays as it is and the error has already been shown.
            if (SaveLanguageFile())
            {
                AppStartup.RebootPending = true;
                AppStartup.ConfirmReboot(null);
            }
        }

        void DeleteLanguageFile(object sender, EventArgs e)
        {
            if (currentItem == null) return;
            try
            {
                // File.Delete does not throw when the file is already missing, so deleting a file
                // that was never saved still reaches the state changes below.
                File.Delete(currentItem.FileName);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(str_DeleteLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The translation is still in memory, so it is marked modified and Save is enabled to
            // allow writing it again. Delete is disabled until the next save.
            saveButton.Enabled = currentItem.Modified = true;
            deleteButton.Enabled = false;
            moduleLookUp.Refresh();
        }

        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            bool translationsAreChanged = saveButton.Enabled;
            // The prompt appears only when Save is enabled and either the tree reports a change or
            // the current item's file exists.
            if (translationsAreChanged && (!IsTreeUnchanged() || (currentItem != null && currentItem.Exists)))
            {
                DialogResult mbResult = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (mbResult == DialogResult.Yes)
                {
                    if (!SaveLanguageFile())
                    {
                        // A failed save is treated like Cancel, so the form stays open and the
                        // unsaved changes are not lost.
                        mbResult = DialogResult.Cancel;
                    }
                    else if (e.CloseReason == CloseReason.UserClosing)
                    {
                        // A restart is flagged only when the user closed the form. Closes for any
                        // other reason save without requesting a restart.
                        AppStartup.RebootPending = true;
                    }
                }
                if (mbResult == DialogResult.Cancel)
                {
                    // Canceling keeps the form open and turns off exit cleanup. Answering No
                    // closes the form without saving.
                    AppStartup.CleanupOnExit = false;
                    e.Cancel = true;
                }
            }
            // The timer is stopped on every path, including a canceled close.
            StopTimer();
        }
    }
}
