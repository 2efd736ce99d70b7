/*
 * Runs element imports on a background worker and folds the results back into the form's element
 * tree. ImportElements does the work off the UI thread: it either creates or updates elements from
 * a list of serial numbers, or hands the chosen files to ElementsImporter and then merges,
 * reparents and post-processes the nodes it changed. UI changes go through Invoke, and progress
 * flows through ReportImportProgress. The filled HandlerThreadPrms becomes the worker's result,
 * which OnImportCompleted uses to select nodes, restore the tree and show the counts. ImportNode
 * separately maps one parsed key/value record onto an existing or new tree node.
 */
namespace AutoGRAPHShell.UI
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using AutoGRAPHShell.UI.Classes;
    using AutoGRAPHShell.UI.Classes.Import;
    using AutoGRAPHShell.UI.Extenders;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// DoWork handler, so it runs on a worker thread: every change to form controls or to the
        /// node collections is marshalled with Invoke. The progress bar is shown first and hidden
        /// at the end of both modes, and the same arg object is returned as e.Result for
        /// OnImportCompleted.
        /// </summary>
        private void ImportElements(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken) sender;
            HandlerThreadPrms arg = (HandlerThreadPrms) e.Argument;
            Invoke(new Action(() => arg.elementsImportFilesForm.pbLoading.Visible = true));
            if (arg.importMode == ImportMode.Accessible)
            {
                int iProgress = 0;
                int processedCount = 0;
                int count = arg.snList.Count;
                Dictionary<string, string> props = new Dictionary<string, string>();
                foreach (int serial in arg.snList)
                {
                    // Serials outside the open range between zero and this constant are skipped
                    // but still counted, so progress still reaches 100.
                    if ((0 < serial) && (serial < 0x989680))
                    {
                        this.AddOrUpdateElementNode(arg, props, null, null, string.Empty, null, null, null, serial, 0.0, 0.0, 0.0, null, null, -1, null, null);
                    }
                    // Integer percentage of processed serials. With 3 serials this gives 33, 66
                    // and 100, and a report is sent only when the value changes. An empty list
                    // never enters the loop, so there is no division by zero.
                    int progressPercent = (100 * ++processedCount) / count;
                    if (iProgress != progressPercent)
                    {
                        iProgress = progressPercent;
                        worker.ReportProgress(progressPercent, arg.elementsImportFilesForm);
                    }
                    // Cancellation is checked after each serial, so the serial in progress is
                    // always finished before the loop stops.
                    if (worker.CancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
            }
            else if (arg.importMode == ImportMode.FromFiles)
            {
                List<ImportFileItem> securedSourceArray = new List<ImportFileItem>(this.fileDialog.FileNames.Length);
                foreach (string fileName in arg.fileNames)
                {
                    try
                    {
                        // Files that fail to wrap are logged and left out, and the import goes on
                        // with the rest. A message box is shown only when a single file was
                        // chosen.
                        securedSourceArray.Add(new ImportFileItem(fileName, (byte[]) null));
                    }
                    catch (Exception ex)
                    {
                        AutoGRAPHShell.Classes.GlobalSettings.LogError("Import file " + Path.GetFileName(fileName), ex, null, new object[0]);
                        if (arg.fileNames.Length == 1)
                        {
                            XtraMessageBox.Show(this.str_ImportFromFileError + Environment.NewLine + ex.Message, this.str_Import, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                ImportStatus importStatus;
                // Progress messages from the importer are forwarded to the UI thread as the bar
                // position. The worker's token lets the importer see cancellation. The parent
                // node's data record is the default target for imported elements.
                new AutoGRAPHShell.UI.Classes.Import.ElementsImporter(AppState.AppSettings, this.SelectedElementType, msgId => Invoke(new Action(() => arg.elementsImportFilesForm.pbLoading.Position = msgId)), worker.CancellationToken, null).
                    Import(securedSourceArray, (ElementTreeViewNode) this.elementTree.GetDataRecordByNode(arg.parentNode), this.elementNodes, out importStatus, true);
                // The counts and the updateSettings flag are copied to arg only when at least one
                // node was modified. Otherwise they keep the values arg was created with.
                if (importStatus.modifiedGuid.Count > 0)
                {
                    arg.settingsUpdatesCount = importStatus.modifiedGuid.Count;
                    arg.newGroupsCount = importStatus.newGroupsCount;
                    arg.newElementsCount = importStatus.newElementsCount;
                    arg.updateSettings = importStatus.settingsUpdatesCount > 0;
                    foreach (ElementTreeViewNode modifiedNode in importStatus.modifiedElem)
                    {
                        // Only nodes whose ID appears in modifiedGuid are merged. A node not yet
                        // in nodesByGuid is added to both collections on the UI thread, and every
                        // merged node is queued for selection once the import completes.
                        if (importStatus.modifiedGuid.Contains(modifiedNode.ID))
                        {
                            if (!this.nodesByGuid.ContainsKey(modifiedNode.ID))
                            {
                                Invoke(new Action(() => { this.elementNodes.Add(modifiedNode); this.nodesByGuid[modifiedNode.ID] = modifiedNode; }));
                            }
                            arg.selectedNodes.Add(this.elementTree.FindNodeByKeyID(modifiedNode.ID));
                            this.ReadNodeNumber(modifiedNode);
                            this.ReadNodeIdentifier(modifiedNode);
                        }
                    }
                    // Reparenting runs as a separate pass after every modified node has been
                    // added, so a parent created in the same batch can already be found. A node is
                    // moved only when its parent exists in the tree and does not already list it
                    // as a child.
                    foreach (ElementTreeViewNode modifiedNode in importStatus.modifiedElem)
                    {
                        TreeListNode parentListNode = this.elementTree.FindNodeByKeyID(modifiedNode.ParentID);
                        TreeListNode childNode = this.elementTree.FindNodeByKeyID(modifiedNode.ID);
                        if ((parentListNode != null) && ((parentListNode.Nodes == null) || !Enumerable.Contains<TreeListNode>(parentListNode.Nodes, childNode)))
                        {
                            Invoke(new Action(() => this.elementTree.MoveNode(childNode, parentListNode)));
                        }
                    }
                }
                // KML post-processing runs only if at least one source item is flagged as KML and
                // KML options are set. It is skipped entirely when both default colors and default
                // properties are chosen.
                if ((Enumerable.FirstOrDefault<ImportFileItem>(securedSourceArray, fileItem => fileItem.kml) != null) && (AutoGRAPHShell.UI.Classes.GlobalSettings.KMLImportOption != null))
                {
                    KMLImportOptions kMLImportOption = AutoGRAPHShell.UI.Classes.GlobalSettings.KMLImportOption;
                    if (!kMLImportOption.UseDefaultColors || !kMLImportOption.UseDefaultProps)
                    {
                        string fieldName = kMLImportOption.FieldName;
                        string fieldAddress = kMLImportOption.FieldAddress;
                        // Continues when the name field is something other than "ID", when an
                        // address field is given, or when custom colors are requested. Only nodes
                        // of type Element are touched.
                        if (((fieldName != "ID") || !string.IsNullOrWhiteSpace(fieldAddress)) || !kMLImportOption.UseDefaultColors)
                        {
                            foreach (ElementTreeViewNode modifiedNode in importStatus.modifiedElem)
                            {
                                if (modifiedNode.Type == GroupNodeType.Element)
                                {
                                    if (!string.IsNullOrWhiteSpace(fieldAddress))
                                    {
                                        string name;
                                        // An address field of "ID" takes the node's name. Any
                                        // other value reads the node's RawName property instead,
                                        // and the result is stored in a fixed string property only
                                        // when it is not blank.
                                        if (fieldAddress == "ID")
                                        {
                                            name = modifiedNode.Name;
                                        }
                                        else
                                        {
                                            RegistryProperty addressProperty = new RegistryProperty { name = "RawName" };
                                            AppState.AppSettings.GetProps(this.SelectedElementType, modifiedNode.ID, this.SelectedElementType, false, addressProperty, new DateTime());
                                            name = addressProperty.value as string;
                                        }
                                        if (!string.IsNullOrWhiteSpace(name))
                                        {
                                            AppState.AppSettings.SetProps(this.SelectedElementType, modifiedNode.ID, this.SelectedElementType, new RegistryProperty { name = "_Поле контура", type = PropType.String, value = name }, false, new DateTime());
                                        }
                                    }
                                    // A name field of "RawName" renames the node from its stored
                                    // RawName property. A blank value leaves the current name as
                                    // it is.
                                    if (fieldName == "RawName")
                                    {
                                        RegistryProperty nameProperty = new RegistryProperty { name = "RawName" };
                                        AppState.AppSettings.GetProps(this.SelectedElementType, modifiedNode.ID, this.SelectedElementType, false, nameProperty, new DateTime());
                                        string rawName = nameProperty.value as string;
                                        if (!string.IsNullOrWhiteSpace(rawName))
                                        {
                                            modifiedNode.Name = rawName;
                                        }
                                    }
                                    if (!kMLImportOption.UseDefaultColors)
                                    {
                                        // The fill color combines the FillAlfa option as alpha
                                        // with FillColor. Line color and line width are passed
                                        // through unchanged.
                                        modifiedNode.SetStyleSettings((AutoGRAPHShell.Classes.GlobalSettings) AppState.AppSettings, new GFStyleSettings(new AgGeoFenceStyle(Color.FromArgb(kMLImportOption.FillAlfa, kMLImportOption.FillColor), kMLImportOption.LineColor, kMLImportOption.LineWidth)));
                                    }
                                }
                            }
                        }
                    }
                }
                // Fires the loading-process handler on the UI thread once file processing is done.
                // This happens even when nothing was modified.
                Invoke(new Action(() =>
                {
                    ImportProcessEventArgs eventArg = new ImportProcessEventArgs();
                    DataLoader_LoadingProcess(this, eventArg);
                }));
            }
            Invoke(new Action(() => arg.elementsImportFilesForm.pbLoading.Visible = false));
            e.Result = arg;
        }

        /// <summary>
        /// Runs on the UI thread. The import form passed as UserState by ImportElements receives
        /// the percentage as its bar position.
        /// </summary>
        private void ReportImportProgress(object sender, ProgressChangedEventArgs e)
        {
            CustomImportForm userState = (CustomImportForm) e.UserState;
            userState.pbLoading.Position = e.ProgressPercentage;
        }

        /// <summary>
        /// Both the error path and the normal path reattach the focus-changed handler and end the
        /// tree update, so the tree is left usable either way. On error, every open import form is
        /// marked idle and closed.
        /// </summary>
        private void OnImportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken) sender;
            if (e.Error != null)
            {
                this.elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
                this.elementTree.EndUpdate();
                XtraMessageBox.Show(this.str_ImportFromFileError + Environment.NewLine + e.Error.Message, this.str_Import, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                foreach (CustomImportForm importForm in Application.OpenForms.OfType<CustomImportForm>().ToArray())
                {
                    importForm.SetThreadWorking(false);
                    importForm.Close();
                }
                return;
            }
            HandlerThreadPrms result = (HandlerThreadPrms) e.Result;
            if (result.selectedNodes.Count > 0)
            {
                this.elementTree.Selection.Clear();
                // When every selected node passes IsNotFocusedNode, focus moves to the last
                // selected node before the selection is applied.
                if (result.selectedNodes.All<TreeListNode>(this.IsNotFocusedNode))
                {
                    this.elementTree.FocusedNode = result.selectedNodes.Last<TreeListNode>();
                }
                foreach (TreeListNode node in result.selectedNodes)
                {
                    node.Selected = true;
                }
            }
            this.elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.elementTree.EndUpdate();
            if (result.selectedNodes.Count > 0)
            {
                // The options tree is filtered only when the import produced nodes to select.
                this.FilterOptionsTree(true);
            }
            // The icon shows whether anything happened. For example, 0 groups, 2 elements and 0
            // updates sum to 2 and give Asterisk, while all zeros give Exclamation.
            XtraMessageBox.Show($"{this.str_GroupsAdded}: {result.newGroupsCount}, {this.str_elementsAdded}: {result.newElementsCount}, {this.str_settingsUpdated}: {result.settingsUpdatesCount}", this.str_Import, MessageBoxButtons.OK, (result.newGroupsCount + result.newElementsCount) + result.settingsUpdatesCount != 0 ? MessageBoxIcon.Asterisk : MessageBoxIcon.Exclamation);
            result.elementsImportFilesForm.SetThreadWorking(false);
            ((Form) result.elementsImportFilesForm).Close();
        }

        private void ShowImportDialog(string[] fileNames, TreeListNode parentNode)
        {
            // The extension test is case-sensitive. When any file ends in ".kml", the KML options
            // dialog is shown modally before the import form, and its dialog result is not
            // inspected.
            string kmlFileName = Enumerable.FirstOrDefault<string>(fileNames, name => name.EndsWith(".kml"));
            if (kmlFileName != null)
            {
                KMLImportOptionsForm kmlOptionsForm = new KMLImportOptionsForm(AutoGRAPHShell.UI.Classes.GlobalSettings.KMLImportOption);
                TranslateExtendersUi.TranslateForm(kmlOptionsForm);
                kmlOptionsForm.ShowDialog(this);
            }
            ElementsImportFromFilesForm form = new ElementsImportFromFilesForm(parentNode, fileNames) {
                RightToLeft = base.RightToLeft
            };
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
        }

        /// <summary>
        /// Maps each string key to a table of numbered strings, as handed to the accessible-devices
        /// import form. That form inherits this form's right-to-left setting and is translated
        /// before it is shown.
        /// </summary>
        private void ShowAccessibleImportDialog(Dictionary<string, Dictionary<int, string>> d, TreeListNode parentNode)
        {
            DevicesImportAccessibleForm form = new DevicesImportAccessibleForm(parentNode, d) {
                RightToLeft = base.RightToLeft
            };
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
        }

        internal void CancelImport()
        {
            // Asks the import worker to cancel through CancelAsync.
            this.importWorker.CancelAsync();
        }

        /// <summary>
        /// The ID, Parent and isGroup keys in the record steer the outcome. A missing or unparsable
        /// ID leaves Guid.Empty, which finds no existing node and so creates a new node with a
        /// fresh Guid. changedParentDevice reports whether an existing node was moved or given a
        /// new serial.
        /// </summary>
        private TreeListNode ImportNode(TreeListNode parentNode, Dictionary<string, string> pairs, string FilenameOrSn, int maxsn, string filetype, out bool isGroup, out bool isNew, out bool changedParentDevice)
        {
            Guid ID = Guid.Empty;
            if (pairs.ContainsKey("ID"))
            {
                Guid.TryParse(pairs["ID"], out ID);
            }
            Guid parentId = Guid.Empty;
            if (pairs.ContainsKey("Parent"))
            {
                Guid.TryParse(pairs["Parent"], out parentId);
            }
            bool tmpGroup = false;
            if (pairs.ContainsKey("isGroup"))
            {
                // Only the exact, case-sensitive text "True" marks a group.
                tmpGroup = pairs["isGroup"].Equals("True");
            }
            TreeListNode existNode = this.elementTree.FindNodeByKeyID(ID);
            TreeListNode parentTreeNode = this.elementTree.FindNodeByKeyID(parentId);
            ElementTreeViewNode parentElement = this.GetElementNode(parentTreeNode);
            AGInterfaces.GroupNodeType nodeType = tmpGroup ? AGInterfaces.GroupNodeType.Group : AGInterfaces.GroupNodeType.Element;
            isGroup = false;
            isNew = existNode == null;
            changedParentDevice = false;
            if (!isNew)
            {
                ElementTreeViewNode elementRow = this.GetElementNode(existNode);
                elementRow.copySettings();
                // An existing node is moved only when both the old and new parent IDs are set, the
                // new parent is found and is a group, and the parent really differs.
                if (((parentId != Guid.Empty) && (elementRow.ParentID != Guid.Empty)) && (parentElement != null))
                {
                    if (elementRow.ParentID != parentId)
                    {
                        if (parentElement.Type == AGInterfaces.GroupNodeType.Group)
                        {
                            TreeListNode MovingNode = parentTreeNode;
                            // Walks up from the proposed parent. If the node being moved is found
                            // among its ancestors, the move would place the node under its own
                            // subtree, so MovingNode stays non-null and the move is skipped.
                            while ((MovingNode != null) && !MovingNode.Equals(existNode))
                            {
                                MovingNode = MovingNode.ParentNode;
                            }
                            if (MovingNode == null)
                            {
                                this.elementTree.MoveNode(existNode, parentTreeNode);
                                elementRow.ParentID = parentId;
                                changedParentDevice = true;
                            }
                        }
                    }
                }
                if (!tmpGroup && (this.SelectedElementType == AGInterfaces.ElementType.Object))
                {
                    int? serialNo = elementRow.SerialNo;
                    int? maxSerialNo = maxsn;
                    // True when the stored serial is missing or differs from maxsn. For example,
                    // stored 5 with maxsn 7 sets 7 and flags a change, while maxsn 0 never
                    // overwrites the stored serial.
                    if (((serialNo.GetValueOrDefault() != maxSerialNo.GetValueOrDefault()) || !serialNo.HasValue) || !maxSerialNo.HasValue)
                    {
                        if (maxsn != 0)
                        {
                            elementRow.SerialNo = new int?(maxsn);
                            this.ApplySerialNumber(new int?(maxsn), existNode);
                            changedParentDevice = true;
                        }
                    }
                }
                return existNode;
            }
            // A blank FilenameOrSn falls back to a generated unique name under parentNode. A
            // serial is assigned only to non-group nodes with a nonzero maxsn.
            ElementTreeViewNode node = new ElementTreeViewNode {
                Name = !string.IsNullOrWhiteSpace(FilenameOrSn) ? FilenameOrSn : this.GenerateUniqueName(parentNode, nodeType),
                SerialNo = (!tmpGroup && (maxsn != 0)) ? new int?(maxsn) : null
            };
            node.ID = (ID != Guid.Empty) ? ID : Guid.NewGuid();
            // The parsed parent is used only when it resolves to a group. Otherwise the new node
            // goes under the element behind the parentNode argument.
            node.ParentID = ((parentId != Guid.Empty) && (parentElement != null) && (parentElement.Type == AGInterfaces.GroupNodeType.Group)) ? parentId : this.GetElementNode(parentNode).ID;
            node.Type = nodeType;
            // Image index 2 marks elements and 0 marks groups.
            node.ImageIndex = !tmpGroup ? 2 : 0;
            this.elementNodes.Add(node);
            this.nodesByGuid[node.ID] = node;
            // After the node is registered in elementNodes and nodesByGuid, the matching tree node
            // is looked up by its ID and returned.
            return this.elementTree.FindNodeByKeyID(node.ID);
        }
    }
}
