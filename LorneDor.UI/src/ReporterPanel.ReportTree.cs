/*
 * Builds the report tree and its dialogs for ReporterPanel. It collects Guid IDs from the checked
 * nodes of a tab page's tree list, and subscribes the events of report dialog controls to
 * executors bound to ReportDocument. It picks cell editors per report item, opens the template
 * designer and adds cloned reports and groups. Most handlers work on the item behind
 * tlReportsList's focused node, found through GetFocusedReportItem and ReportsList. They then move
 * focus to the new node or reload the selected report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces.UI;
using LorneDor;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FastReport.Dialog;

namespace LorneDor.UI {
    public partial class ReporterPanel: ModuleControl {
        /// <summary>
        /// Функция возвращает список идентификаторов проверенных отчетов
        /// или null в случае, если список отчетов на вкладке не найден
        /// </summary>
        private static IEnumerable<Guid> GetTabCheckedReportIds(XtraTabPage e)
        {
            // The loop body runs at most once: only the first TreeList found in depth-first order
            // is checked, and setting the variable to null ends the loop after that pass.
            for (var reportsTree = CollectAllControls(e.Controls).OfType<TreeList>().FirstOrDefault(); reportsTree != null; reportsTree = null)
            {
                // If the first tree list's lowercased name does not match, "continue" ends the
                // single pass and the method returns null rather than an empty list.
                if (reportsTree.Name.ToLower() != ResourceStringTable.GetString(31245))
                    continue;

                var reportsIDs = new List<Guid>();

                // Node IDs are walked from 0 to AllNodesCount - 1, and each one is looked up with
                // FindNodeByID, so nested nodes are visited as well as root nodes.
                for (var nodeId = 0; nodeId < reportsTree.AllNodesCount; nodeId++)
                {
                    if (!reportsTree.FindNodeByID(nodeId).Checked)
                        continue;

                    object record = reportsTree.GetDataRecordByNode(reportsTree.FindNodeByID(nodeId));
                    // A checked node is skipped when its data record has this boolean property set
                    // to true; the property is looked up by reflection on the record's runtime
                    // type.
                    PropertyInfo property = record.GetType().GetProperty(ResourceStringTable.GetString(31290));
                    if ((bool)(property == null ? null : property.GetValue(record, null)))
                        continue;

                    object idValue;
                    // Only records whose ID property holds a Guid are collected; any other value
                    // skips the node quietly.
                    if (!((idValue = record.GetType().GetProperty(ResourceStringTable.GetString(31282)).GetValue(record, null)) is Guid))
                        continue;

                    reportsIDs.Add((Guid)idValue);
                }
                // A matching tree with no qualifying checked nodes gives an empty list, which
                // callers can tell apart from the null returned when no matching tree exists.
                return reportsIDs;
            }
            return null;
        }
        private static IEnumerable<Guid> GetTabSelectedReportIds(XtraTabPage e)
        {
            // Works like GetTabCheckedReportIds: it takes only the first TreeList on the page and
            // reads other resource-named properties for the name check, the skip flag and the ID.
            for (var parametersTree = CollectAllControls(e.Controls).OfType<TreeList>().FirstOrDefault(); parametersTree != null; parametersTree = null)
            {
                if (parametersTree.Name.ToLower() != ResourceStringTable.GetString(31285))
                    continue;

                var paramethersIDs = new List<Guid>();

                for (var nodeId = 0; nodeId < parametersTree.AllNodesCount; nodeId++)
                {
                    if (!parametersTree.FindNodeByID(nodeId).Checked)
                        continue;

                    object record = parametersTree.GetDataRecordByNode(parametersTree.FindNodeByID(nodeId));
                    PropertyInfo property = record.GetType().GetProperty(ResourceStringTable.GetString(31264));
                    if ((bool)(property == null ? null : property.GetValue(record, null)))
                        continue;

                    object idValue;
                    if (!((idValue = record.GetType().GetProperty(ResourceStringTable.GetString(31320)).GetValue(record, null)) is Guid))
                        continue;

                    paramethersIDs.Add((Guid)idValue);
                }
                return paramethersIDs;
            }
            return null;
        }

        /// <summary>
        /// Flattens the control hierarchy in pre-order, with each control directly followed by all
        /// its descendants. For example, a panel holding a tree gives [panel, tree].
        /// </summary>
        private static List<Control> CollectAllControls(Control.ControlCollection e)
        {
            var result = new List<Control>();
            foreach (Control child in e)
            {
                result.Add(child);
                result.AddRange(CollectAllControls(child.Controls));
            }
            return result;
        }
        private void WireDialogControlEvents(DialogControl e)
        {
            // Copying the dialog name and setting Tag to the DialogControl lets code that receives
            // the WinForms control get back to the report's dialog object.
            e.Control.Name = e.Name;
            e.Control.Tag = e;
            System.Collections.Generic.IEnumerator<System.Reflection.EventInfo> eventEnumerator = ReporterPanel.GetEventInfos(e.Control).GetEnumerator();
            try
            {
                while (eventEnumerator.MoveNext())
                {
                    System.Reflection.EventInfo eventInfo = eventEnumerator.Current;
                    // Each event is wired in its own try block, so an event whose handler can't be
                    // built is skipped and the rest are still subscribed.
                    try
                    {
                        Type handlerType = eventInfo.EventHandlerType;
                        // Reads the parameters of the named method on the event's delegate type;
                        // the second parameter's type becomes the generic argument of
                        // EventExecutor.
                        System.Reflection.ParameterInfo[] parameters = handlerType.GetMethod(ResourceStringTable.GetString(31306), BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy).GetParameters();
                        // One executor is made per event, holding the report document, the event's
                        // metadata and the dialog control it belongs to.
                        object executor = Activator.CreateInstance(typeof(EventExecutor<>).MakeGenericType(new Type[]
                        {
                            parameters[1].ParameterType
                        }), new object[]
                        {
                            ReportDocument,
                            eventInfo,
                            e
                        });
                        // The delegate is bound to a method of the executor, found by name, so
                        // when the control raises the event, that executor's method handles it.
                        Delegate handler = Delegate.CreateDelegate(handlerType, executor, ResourceStringTable.GetString(31315));
                        eventInfo.AddEventHandler(e.Control, handler);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                if (eventEnumerator != null)
                {
                    eventEnumerator.Dispose();
                }
            }
            // Child dialog controls of a ParentControl are wired recursively, so events at every
            // nesting level get executors.
            if (e is ParentControl)
            {
                System.Collections.IEnumerator childEnumerator = ((ParentControl)e).Controls.GetEnumerator();
                try
                {
                    while (childEnumerator.MoveNext())
                    {
                        // Each child is cast to DialogControl, which the recursive call needs.
                        DialogControl child = (DialogControl)childEnumerator.Current;
                        WireDialogControlEvents(child);
                    }
                }
                finally
                {
                    System.IDisposable disposable = childEnumerator as System.IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the public instance and static events of the object's runtime type, without
        /// non-public events.
        /// </summary>
        private static IEnumerable<EventInfo> GetEventInfos(object e)
        {
            return e.GetType().GetEvents(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
        }
        /// <summary>
        /// The focused node's dateColumn value, cast to string, is the key passed to
        /// ReportsList.GetItemByID; with no focused node the result is null.
        /// </summary>
        private ReportItem GetFocusedReportItem()
        {
            return tlReportsList.FocusedNode == null ? null : ReportsList.GetItemByID((string)tlReportsList.FocusedNode.GetValue(dateColumn));
        }
        private void OnGetCustomNodeCellEdit(object e, GetCustomNodeCellEditEventArgs ex)
        {
            // In the description and action columns, group items get groupEditor and other items
            // get checkEditor; if no item is found, the editor stays as it was.
            if (ex.Column == descriptionColumn || ex.Column == actionColumn)
            {
                var item = ReportsList.GetItemByID((string)ex.Node.GetValue(dateColumn));
                if (item != null)
                    ex.RepositoryItem = item.IsGroup ? groupEditor : checkEditor;
            }
            // In the detail column, a missing item or a group shows groupEditor, Template items
            // get the clone button and UserTemplate items get the edit-template button.
            if (ex.Column != detailColumn)
                return;
            var itemByID = ReportsList.GetItemByID((string)ex.Node.GetValue(dateColumn));
            if (itemByID == null || itemByID.IsGroup)
            {
                ex.RepositoryItem = groupEditor;
                return;
            }
            var reportType = itemByID.reportType;
            // Report types other than the two listed keep the default editor of the detail column.
            switch (reportType)
            {
                case ReportType.Template:
                    ex.RepositoryItem = cloneButtonRepository;
                    return;
                case ReportType.UserTemplate:
                    ex.RepositoryItem = editTemplateButtonRepository;
                    return;
            }
        }

        /// <summary>
        /// Any exception raised while designing is discarded, so the button press returns normally.
        /// </summary>
        private void OnDesignButtonPressed(object e, ButtonPressedEventArgs ex)
        {
            try
            {
                DesignFocusedReport();
            }
            catch
            {
            }
        }

        private void OnTreeKeyDown(object e, KeyEventArgs ex)
        {
            try
            {
                bool control = ex.Control;
                // Only Ctrl+Alt+D opens the designer; any other key combination returns at once.
                if (!control || !ex.Alt || ex.KeyCode != Keys.D)
                {
                    return;
                }
                DesignFocusedReport();
            }
            catch
            {
            }
        }
        private void DesignFocusedReport()
        {
            if (tlReportsList.FocusedNode == null)
            {
                return;
            }
            ReportItem reportItem = GetFocusedReportItem();
            // Only Template and UserTemplate items are loaded into the designer; other types go
            // straight to LoadSelectedReport.
            switch (reportItem.reportType)
            {
                case ReportType.Template:
                case ReportType.UserTemplate:
                    ReportDocument.FileName = reportItem.TemplateName;
                    LoadTemplate(ReportDocument, reportItem.TemplateName, ((AGInterfaces.IAutoGRAPHShell)shell).ShellFolder);
                    // Parameters are set after the template is loaded through LoadTemplate, so the period
                    // and paths given here are the ones the designer sees.
                    ReportDocument.ConvertNulls = false;
                    ReportDocument.SetParameterValue(ResourceStringTable.GetString(31351), userTemplatesPath);
                    ReportDocument.SetParameterValue(ResourceStringTable.GetString(31355), true);
                    ReportDocument.SetParameterValue(ResourceStringTable.GetString(31387), timeSpan.startDateTime);
                    ReportDocument.SetParameterValue(ResourceStringTable.GetString(31299), timeSpan.endDateTime);
                    // Each of the two assemblies is added only when it isn't listed already, so
                    // opening the designer again doesn't add duplicates.
                    List<string> referencedAssemblies = ReportDocument.ReferencedAssemblies.ToList<string>();
                    if (!referencedAssemblies.Contains(ResourceStringTable.GetString(31377))) 
                        referencedAssemblies.Add(ResourceStringTable.GetString(31377));

                    if (!referencedAssemblies.Contains(ResourceStringTable.GetString(31361))) 
                        referencedAssemblies.Add(ResourceStringTable.GetString(31361));

                    ReportDocument.ReferencedAssemblies = referencedAssemblies.ToArray();
                    ReportDocument.Design(true);
                    // After the designer closes, subscribers to reportTemplateChanged get the
                    // ReportID of the edited item.
                    if (reportTemplateChanged != null)
                        reportTemplateChanged(this, reportItem.ReportID);
                    break;
            }
            // Runs for every report type once a node is focused, so the panel shows the selected
            // report again after any design session.
            LoadSelectedReport();
        }

        /// <summary>
        /// Clones the focused item under a name taken from the AddNewReport dialog; nothing happens
        /// if no node is focused, no item is found or the dialog isn't confirmed.
        /// </summary>
        private void OnAddReportButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            string errorMessage = null;
            TreeListNode focusedNode = tlReportsList.FocusedNode;
            ReportItem item;
            if (focusedNode == null || (item = GetFocusedReportItem()) == null)
            {
                return;
            }

            ReportItem selectedItem = item;
            AddNewReport addNewReport = new AddNewReport(selectedItem);
            shell.TranslateForm(addNewReport);
            addNewReport.ShowDialog();
            if (!addNewReport.IsOK)
                return;

            // Focus moves to the first root node before the clone is added; after the add, focus
            // moves to the new node.
            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.Nodes[0];

            // A group is used as the parent itself, while a report gives its own ParentID. For
            // example, a report R inside group G is cloned into G next to R.
            string newItemKey = ReportsList.AddCloneItem(
                selectedItem, selectedItem.IsGroup ? selectedItem.ReportID : selectedItem.ParentID,
                addNewReport.ReportName, false, out errorMessage);
            // An empty key means the clone failed; errorMessage from AddCloneItem is then shown in
            // a message box.
            if (!string.IsNullOrEmpty(newItemKey))
                tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newItemKey));
            else
                XtraMessageBox.Show(errorMessage);
        }

        private void OnAddItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode focusedNode = tlReportsList.FocusedNode;
            if (focusedNode != null)
            {
                var focusedReportInfo = GetFocusedReportItem();
                if (focusedReportInfo == null)
                    return;
                // For a focused group, only the AddNewGroup dialog is shown with that group, and
                // the method returns without reading its result.
                if (focusedReportInfo.IsGroup)
                {
                    AddNewGroup addNewGroup = new AddNewGroup(focusedReportInfo);
                    shell.TranslateForm(addNewGroup);
                    addNewGroup.ShowDialog();
                    return;
                }
                AddNewReport addNewReport = new AddNewReport(focusedReportInfo, ReportDocument);
                shell.TranslateForm(addNewReport);
                addNewReport.ShowDialog();
                // The focused report's AdditionalReportSettings are applied after the dialog
                // closes, whatever its result.
                ApplyAdditionalSettings(focusedReportInfo.AdditionalReportSettings);
            }
        }

        private void OnAddGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string parentId = string.Empty;
            string errorMessage = null;
            ReportItem focusedItem;
            if ((focusedItem = GetFocusedReportItem()) != null)
            {
                // parentId stays empty when nothing is focused and is passed to AddNewItem as it
                // is. Otherwise a group is the parent itself and a report gives its ParentID.
                parentId = focusedItem.IsGroup ? focusedItem.ReportID : focusedItem.ParentID;
            }
            AddNewGroup addNewGroup = new AddNewGroup();
            shell.TranslateForm(addNewGroup);
            addNewGroup.ShowDialog();
            if (!addNewGroup.IsOK)
                return;

            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.Nodes[0];

            // The new group is added only after the dialog is confirmed; on success its node is
            // focused, otherwise errorMessage is shown.
            string newItemKey = ReportsList.AddNewItem(parentId, addNewGroup._Name, true, out errorMessage);
            if (!string.IsNullOrEmpty(newItemKey))
                tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newItemKey));
            else XtraMessageBox.Show(errorMessage);
        }
    }
}
