/*
 * Imports elements into the element tree on a background worker, either by applying settings for a
 * list of device serial numbers or by reading files through the elements importer. RunImport
 * freezes the tree, detaches the FocusedNodeChanged handler and starts the worker with a
 * HandlerThreadPrms object, which travels back as the result. The worker reports progress to the
 * import form and marshals every tree change to the UI thread with Invoke. OnImportCompleted
 * selects the imported nodes, reattaches the handler, ends the tree update, shows the counts and
 * closes the import form. ChooseImportSource and ShowAccessibleDevicesImport open the dialogs from
 * which an import is started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ServerProtocol;

namespace AutoGRAPHShell.UI
{
    // Главная форма для работы с группами элементов
    public partial class ElementsForm : CustomSetupForm
    {
        // Обработчик сообщения фонового процесса DoWork
        void ImportElementsWorker(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorkerWithToken)sender;
            var prms = (HandlerThreadPrms)e.Argument;
            this.Invoke((Action)(() =>
            {
                // Sorting is suspended for the whole import and resumed near the end of the
                // method; Invoke is needed because this code runs on the worker thread.
                elementTree.BeginSort();
            }));
            if (prms.importMode == ImportMode.Accessible)
            {
                // Работа с устройствами из AV
                int percentComplete = 0;
                var idCnt = 1;
                var idTotal = prms.snList.Count();
                var GroupNodes = new Dictionary<string, string>();
                foreach (var s in prms.snList)
                {
                    // Only serials from 1 to 9,999,999 are applied; others are skipped but still
                    // counted toward progress.
                    if (0 < s && s < 10000000)
                        ApplyElementSettings(prms, GroupNodes, null, null, string.Empty, null, null, null, s, 0, 0, 0, null, null, -1, null, null);
                    // Integer percentage of serials processed, so with 3 serials it goes 33, 66,
                    // 100. An empty list never enters the loop, so there is no division by zero.
                    var progressPercentage = 100 * idCnt++ / idTotal;
                    // Progress is reported only when the whole percentage changes, not once per
                    // serial.
                    if (percentComplete != progressPercentage)
                    {
                        percentComplete = progressPercentage;
                        // The import form is passed as user state so OnImportProgressChanged can
                        // update it.
                        worker.ReportProgress(progressPercentage, prms.elementsImportFilesForm);
                    }
                    // Cancellation is checked after each serial, so the current serial is always
                    // finished first.
                    if (worker.CancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
            }
            else if (prms.importMode == ImportMode.FromFiles)
            {
                // Работа с файлами локальной файловой системы
                var fromFiles = new List<ImportFileItem>(openFileDialog.FileNames.Length);
                foreach (var fileName in prms.fileNames)
                    try
                    {
                        // A file that fails to open is logged and skipped, and the import
                        // continues with the rest.
                        fromFiles.Add(new ImportFileItem(fileName));
                    }
                    catch (Exception ex)
                    {
                        AutoGRAPHShell.Classes.GlobalSettings.LogError($@"{Localization.menu_ExportingSelectedElements.Replace(" ", "").ToUpper()}: {Path.GetFileName(fileName)}", ex);
                        // The error box is shown only for a single-file import; with several files
                        // failures go to the log alone.
                        if (prms.fileNames.Length == 1)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(str_ImportFromFileError + Environment.NewLine + ex.Message, str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                // The importer reports progress through the worker and watches its cancellation
                // token. New elements go under the data record of the chosen parent node, and the
                // outcome is returned in importStatus.
                var elementsUpdate = new Classes.Import.ElementsImporter(AppStartup.AppSettings, ElementKind, (p) => worker.ReportProgress(p, prms.elementsImportFilesForm), worker.CancellationToken).Import(fromFiles, (ElementTreeViewNode)elementTree.GetDataRecordByNode(prms.parentNode), elementNodes, out ImportStatus importStatus, true);
                prms.newElementsCount = importStatus.newElementsCount;
                prms.newGroupsCount = importStatus.newGroupsCount;
                prms.updateSettings = importStatus.settingsUpdatesCount > 0;
                // The count shown to the user is the number of modified element IDs, while
                // updateSettings is taken from the importer's own settings counter.
                prms.settingsUpdatesCount = importStatus.modifiedGuid.Count;

                // Если Элементы обновлены
                if (importStatus.modifiedGuid.Count > 0)
                {
                    foreach (var g in importStatus.modifiedElem)
                    {
                        // Only elements whose IDs are in the modified set are registered, selected
                        // and re-iconed.
                        if (importStatus.modifiedGuid.Contains(g.ID))
                        {
                            // New elements are added to both the ID dictionary and the node list
                            // on the UI thread so the tree can find them.
                            if (!elementNodesById.ContainsKey(g.ID))
                                this.Invoke((Action)(() =>
                                {
                                    elementNodesById.Add(g.ID, g);
                                    elementNodes.Add(g);
                                }));
                            // The nodes collected here are selected in OnImportCompleted.
                            prms.selectedNodes.Add(elementTree.FindNodeByKeyID(g.ID));
                            ApplyRegistryValue(g);
                            setIcon(g);
                        }
                    }
                    // A second pass reparents each modified node whose current tree parent is not
                    // the one given by its ParentID.
                    foreach (var g in importStatus.modifiedElem)
                    {
                        // Find the node being changed
                        var node = elementTree.FindNodeByKeyID(g.ID);
                        // Find the parent node
                        var parent = elementTree.FindNodeByKeyID(g.ParentID);
                        if (parent != null)
                            if (parent.Nodes == null || !parent.Nodes.Contains(node))
                            {
                                this.Invoke((Action)(() =>
                                {
                                    elementTree.MoveNode(node, parent);
                                }));
                            }
                    }
                }

                // Apply KML import options
                var kmlOpt = Classes.GlobalSettings.KMLImportOption;
                // The KML options apply only when at least one imported file is .kml, options
                // exist and at least one of the default colors or default properties is turned
                // off.
                if (!(fromFiles.FirstOrDefault(ff => string.Equals(Path.GetExtension(ff.FilePath), ".kml", StringComparison.OrdinalIgnoreCase)) == null || kmlOpt == null || (kmlOpt.UseDefaultColors && kmlOpt.UseDefaultProps)))
                {
                    var udt = kmlOpt.FieldName;
                    var udtAddr = kmlOpt.FieldAddress;
                    // Fences are touched only if a name field, an address field or custom colors
                    // are configured.
                    if (udt != Localization.text_Empty || !string.IsNullOrWhiteSpace(udtAddr) || !kmlOpt.UseDefaultColors)
                        foreach (var g in importStatus.modifiedElem)
                            if (g.Type == GroupNodeType.Fence)
                            {
                                if (!string.IsNullOrWhiteSpace(udtAddr))
                                {
                                    string us;
                                    // When the address option equals the empty-text value the
                                    // fence name is used as the address; otherwise it is read from
                                    // the element's stored file-name property.
                                    if (udtAddr == Localization.text_Empty)
                                        us = g.Name;
                                    else
                                    {
                                        var addrProp = new RegistryProperty() { name = Localization.text_FileName };
                                        AppStartup.AppSettings.GetProps(ElementKind, g.ID, ElementKind, false, addrProp);
                                        us = addrProp.value as string;
                                    }
                                    // A blank address is not written, which leaves any existing
                                    // address property untouched.
                                    if (!string.IsNullOrWhiteSpace(us))
                                        AppStartup.AppSettings.SetProps(ElementKind, g.ID, ElementKind, new RegistryProperty() { name = Localization.opt_FieldAddress, type = PropType.systemProperty, value = us });
                                }
                                // With the file-name option the fence is renamed to its stored
                                // file-name property, unless that value is blank.
                                if (udt == Localization.text_FileName)
                                {
                                    var nameProp = new RegistryProperty() { name = Localization.text_FileName };
                                    AppStartup.AppSettings.GetProps(ElementKind, g.ID, ElementKind, false, nameProp);
                                    var name = nameProp.value as string;
                                    if (!string.IsNullOrWhiteSpace(name))
                                        g.Name = name;
                                }
                                // The fill color gets the configured alpha combined with the fill
                                // color, and the line color and width come from the options.
                                if (!kmlOpt.UseDefaultColors)
                                    g.SetStyleSettings((AutoGRAPHShell.Classes.GlobalSettings)AppStartup.AppSettings, new GFStyleSettings(new AgGeoFenceStyle(System.Drawing.Color.FromArgb(kmlOpt.FillAlfa, kmlOpt.FillColor), kmlOpt.LineColor, kmlOpt.LineWidth)));
                            }
                }
                this.Invoke((Action)(() =>
                {
                    // Refreshing the data source makes the tree show the added, moved and renamed
                    // elements.
                    elementTree.RefreshDataSource();
                }));
            }
            this.Invoke((Action)(() =>
            {
                elementTree.EndSort();
            }));
            // The same parameter object is returned so OnImportCompleted can read the counts and
            // selected nodes.
            e.Result = prms;
        }

        // Отображение прогресса
        void OnImportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ((CustomImportForm)e.UserState).ApplyScaleFactor(e.ProgressPercentage);
        }

        // Завершение фонового процесса
        void OnImportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On an error the worker may have stopped before EndSort, so sorting, the focus
            // handler and the update lock are all restored here before closing every open import
            // form.
            if (e.Error != null)
            {
                elementTree.EndSort();
                elementTree.FocusedNodeChanged += elementTree_FocusedNodeChanged;
                elementTree.EndUpdate();
                DevExpress.XtraEditors.XtraMessageBox.Show(str_ImportFromFileError + Environment.NewLine + e.Error.Message, str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
                foreach (var importForm in Application.OpenForms.OfType<CustomImportForm>().ToArray())
                {
                    importForm.SetThreadWorking(false);
                    importForm.Close();
                }
                return;
            }
            var prms = (HandlerThreadPrms)e.Result;
            if (prms.selectedNodes.Count > 0)
            {
                elementTree.Selection.Clear();
                // Focus moves to the last imported node only when none of them is already focused.
                if (prms.selectedNodes.All(IsNotFocusedNode))
                    elementTree.FocusedNode = prms.selectedNodes.Last();
                foreach (var n in prms.selectedNodes)
                    n.Selected = true;
            }

            // The handler detached in RunImport is reattached only now, so selecting the nodes
            // above does not raise it.
            elementTree.FocusedNodeChanged += elementTree_FocusedNodeChanged;
            elementTree.EndUpdate();

            // Filtering and locating the node runs after EndUpdate, once the tree is live again.
            if (prms.selectedNodes.Count > 0)
                FilterAndFindNode(true);

            // Информация об импорте
            DevExpress.XtraEditors.XtraMessageBox.Show($"{str_GroupsAdded}: {prms.newGroupsCount}{Environment.NewLine}{str_elementsAdded}: {prms.newElementsCount}{Environment.NewLine}{str_settingsUpdated}: {prms.settingsUpdatesCount}", str_Import, MessageBoxButtons.OK, (prms.newGroupsCount + prms.newElementsCount + prms.settingsUpdatesCount) > 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);

            // Clearing the working flag comes before Close.
            prms.elementsImportFilesForm.SetThreadWorking(false);
            prms.elementsImportFilesForm.Close();
        }

        // Показать форму настроек импорта из файлов
        void ChooseImportSource(string[] fileNames, TreeListNode parentNode)
        {
            // The KML options dialog appears only when every file is .kml; an empty list also
            // passes this check.
            if (fileNames.FirstOrDefault(f => !string.Equals(Path.GetExtension(f), ".kml", StringComparison.OrdinalIgnoreCase)) == null)
            {
                var optionsForm = new KMLImportOptionsForm(Classes.GlobalSettings.KMLImportOption);
                optionsForm.TranslateForm();
                optionsForm.ShowDialog(this);
            }
            // The form opens modally and inherits this form's right-to-left setting.
            var dlg = new ElementsImportFromFilesForm(parentNode, fileNames) { RightToLeft = RightToLeft };
            dlg.TranslateForm();
            dlg.ShowDialog(this);
        }
        // Показать окно для импорта устройств
        void ShowAccessibleDevicesImport(Dictionary<string, Dictionary<int, string>> tableCopy, TreeListNode parentNode)
        {
            var dlg = new DevicesImportAccessibleForm(parentNode, tableCopy) { RightToLeft = RightToLeft };
            dlg.TranslateForm();
            dlg.ShowDialog(this);
        }

        // Start importing the elements
        internal void RunImport(CustomImportForm importForm, ImportMode importMode, List<int> snList, string[] fileNames, TreeListNode parentNode, bool importData, bool importSettings)
        {
            // The import form is marked as working before the worker starts.
            importForm.SetThreadWorking(true);

            // The tree stays in update mode and the focus handler stays detached until
            // OnImportCompleted undoes both.
            elementTree.BeginUpdate();
            elementTree.FocusedNodeChanged -= elementTree_FocusedNodeChanged;
            importWorker.RunWorkerAsync(new HandlerThreadPrms(importForm, importMode, snList, fileNames, parentNode, importData, importSettings));
        }

        internal void CancelImport()
        {
            // This only requests cancellation; the worker stops at its next cancellation check,
            // and OnImportCompleted still runs.
            importWorker.CancelAsync();
        }
    }
}
