/*
 * Edits a list of device tasks: a grid on the left lists TaskItem rows, and four collapsible
 * groups on the right edit the focused task's start conditions, body, violations and ending
 * conditions. When focus moves between rows, gridView1_FocusedRowChanged first writes the editors
 * back into the task that lost focus (TaskItem_Leave), clears and rebuilds them, and then loads
 * the newly focused task (TaskItem_Enter). TasksList is the single shared list: the grid's binding
 * source wraps it, paste appends to it, deletion removes from it, and saving hands it to the
 * TasksSettings object. Tasks move through the clipboard as SharpSerializer bytes. The four main
 * groups act as an accordion, and so do the per-violation groups.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Polenter.Serialization;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars.Docking2010;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class TaskEditor : ModuleControl
    {
        /// <summary>
        /// Fields marked Translatable hold UI text; str_CantPaste is both logged and shown when a
        /// paste fails.
        /// </summary>
        [Translatable]
        public string str_CantPaste = "Can't paste from the clipboard";
        /// <summary>
        /// Shared task list: bound to the grid on Load, appended to by PasteTask, trimmed by the
        /// row-deletion helper, and assigned to the settings object on save.
        /// </summary>
        private List<TaskItem> TasksList;
        internal IAutoGRAPHShell AutoGraphShell;
        [Translatable]
        public string str_NewViolation = "New violation";
        /// <summary>
        /// Parameter list passed to each condition container built in TaskItem_Enter.
        /// </summary>
        private List<TaskParameterItem> UiDataSource;
        [Translatable]
        public string str_Confirmation = "Confirm";
        [Translatable]
        public string str_AreYouSure = "Are you sure you want to delete this violation?";
        /// <summary>
        /// Device object whose Device settings GetParametersList looks up.
        /// </summary>
        private Guid deviceObjectGuid;
        [Translatable]
        public string str_Geofences = "Geofences";
        [Translatable]
        public string str_Sensors = "Sensor data";
        [Translatable]
        public string str_NumericParameters = "Numeric values";
        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup rootGroup;
        private LayoutControlGroup endingGroup;
        private LayoutControlGroup mainGroup;
        private LayoutControlGroup violationsGroup;
        private LayoutControlGroup attributesGroup;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl beginConditionsPanel;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        /// <summary>
        /// Violation groups taking part in the violation accordion; RemoveViolation takes groups
        /// out of it and OnViolationSettingsCollapsed walks it.
        /// </summary>
        private readonly List<LayoutControlGroup> LayoutGroups = new List<LayoutControlGroup>();
        private XtraScrollableControl useCaseConditionsControl;
        private XtraScrollableControl operatorConditionsControl;
        private XtraScrollableControl bodyScrollControl;
        private PanelControl gridPanel;
        private LayoutControlItem layoutControlItem8;
        private SplitterItem splitterItem1;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private BindingSource mapModelBindingSource;
        private GridColumn gridColumn2;
        private LayoutControl layoutControl2;
        private SimpleButton AddViolationButton;
        private LayoutControlGroup layoutControlGroup1;
        private PanelControl buttonPanel;
        private LayoutControlItem layoutControlItem11;
        private TaskBodyUC taskBodyUC;
        private PanelControl panelControl4;
        private TimeSpanEdit BeginningTimeEdit;
        private LayoutControlItem layoutControlItem12;
        private LabelControl label2;
        private PanelControl panelControl5;
        private LabelControl label4;
        private TimeSpanEdit EndingTimeEdit;
        private LayoutControlItem layoutControlItem13;
        private PanelControl panelControl6;
        private LabelControl label1;
        private TimeSpanEdit BodyTimeEdit;
        private LayoutControlItem layoutControlItem6;

        public TaskEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expanding mainGroup and then collapsing the other three gives the starting accordion
        /// state; the binding source gets TasksList only now, at Load.
        /// </summary>
        private void TaskEditor_Load(object sender, EventArgs e)
        {
            mainGroup.Expanded = true;
            CollapseAllOther(mainGroup);
            mapModelBindingSource.DataSource = TasksList;
        }

        /// <summary>
        /// Before the list is handed over, the focused task is flushed from the editors into its
        /// TaskItem; otherwise edits made since the last focus change would not reach the settings.
        /// A settings object that is not a TasksSettings is ignored.
        /// </summary>
        private void TaskEditor_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as TasksSettings;
            if (settings == null)
            {
                return;
            }
            var task = gridView1.GetFocusedRow() as TaskItem;
            if (task != null)
            {
                TaskItem_Leave(task);
            }
            settings.TasksList = TasksList;
        }

        /// <summary>Составляет полный список параметров устройств, с учетом выражений на устройство</summary>
        private List<TaskParameterItem> GetParametersList()
        {
            // The three headings take ids 0, 1 and 2 with parent -1; every later item passes 0, 1
            // or 2 as its second argument, matching one heading's id. Example: with two geozone
            // expressions, they get ids 3 and 4 under 0, and the first boolean sensor gets id 5
            // under 1.
            List<TaskParameterItem> list = new List<TaskParameterItem>();
            int i = 0;
            list.Add(new TaskParameterItem(i++, -1, null, str_Geofences, string.Empty, TaskParameterType.GeoZones));
            list.Add(new TaskParameterItem(i++, -1, null, str_Sensors, string.Empty, TaskParameterType.Sensor));
            list.Add(new TaskParameterItem(i++, -1, null, str_NumericParameters, string.Empty, TaskParameterType.FlnaAndOtherValues));
            // A null result leaves only the three headings in the list.
            IAutoGRAPHSettings[] deviceSettingsAccumulators = AutoGraphShell.GetMySettings(SettingsType.Device, ElementType.Object, deviceObjectGuid);
            if (deviceSettingsAccumulators != null)
            {
                CalcPrmsSettings prmsSettings =
                    deviceSettingsAccumulators.OfType<CalcPrmsSettings>().FirstOrDefault();
                if (prmsSettings != null)
                {
                    foreach (DesignerParamExpression item in prmsSettings.designerParamsList.GetExpressionListByType(ParamGroupType.Geozone))
                    {
                        list.Add(new TaskParameterItem(i++, 0, null, item.ParamDescription, item.ParamField, TaskParameterType.GeoZones));
                    }
                    // Parameter entries that are not DeviceParameter serve as groups; each item
                    // below looks up its group by groupName, and gets null when no group has that
                    // name.
                    List<DeviceParametersGroup> freeparameters = prmsSettings.parameters.Where(p => !(p is DeviceParameter)).ToList();
                    // Boolean parameters from the free or device lists become sensor items; names
                    // starting with the node prefix plus "_" are skipped. The i++ inside select
                    // runs as ToList enumerates, so ids keep counting on from the geozone items.
                    list.AddRange((from DeviceParameter deviceParameter in prmsSettings.parameters.OfType<DeviceParameter>()
                                   where ((deviceParameter.returnType == ReturnType.Boolean) &&
                                          (deviceParameter.list == DevPrmsType.FreePrm ||
                                           deviceParameter.list == DevPrmsType.DvcPrm) &&
                                          !(deviceParameter as DeviceParametersGroup).name.StartsWith(GlobalSettings.NodePrefix + "_"))
                                   select new TaskParameterItem(i++, 1,
                                       freeparameters.FirstOrDefault(e => e.name == deviceParameter.groupName),
                                       deviceParameter.caption, deviceParameter.name, TaskParameterType.Sensor)).ToList());
                    // Double, Integer and Float parameters pass the same list and prefix filters
                    // and become numeric items, with ids following the sensors.
                    list.AddRange((from DeviceParameter deviceParameter in prmsSettings.parameters.OfType<DeviceParameter>()
                                   where (deviceParameter.returnType == ReturnType.Double ||
                                          deviceParameter.returnType == ReturnType.Integer ||
                                          deviceParameter.returnType == ReturnType.Float) &&
                                         (deviceParameter.list == DevPrmsType.FreePrm ||
                                          deviceParameter.list == DevPrmsType.DvcPrm) &&
                                         !(deviceParameter as DeviceParametersGroup).name.StartsWith(GlobalSettings.NodePrefix + "_")
                                   select
                                       new TaskParameterItem(i++, 2,
                                           freeparameters.FirstOrDefault(e => e.name == deviceParameter.groupName),
                                           deviceParameter.caption, deviceParameter.name, TaskParameterType.FlnaAndOtherValues))
                        .ToList());
                }
            }
            return list;
        }

        /// <summary>
        /// The ellipsis button edits the task's multi-language description in a dialog; the delete
        /// button removes the selected rows.
        /// </summary>
        private void GridView1_EditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    TaskItem task = gridView1.GetFocusedRow() as TaskItem;
                    if (task == null)
                    {
                        return;
                    }
                    // Commits any in-cell edit and closes the editor before the description is
                    // read, so the dialog starts from the current value.
                    gridView1.PostEditor();
                    DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
                    gridView1.HideEditor();
                    caption.LoadMultiCaption(task.description);
                    var capForm = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
                    TranslateExtendersUi.TranslateForm(capForm);
                    capForm.multiCaption = caption;
                    capForm.ShowDialog(this);
                    // The stored description is rewritten only when the dialog reports a change.
                    if (capForm.modified)
                    {
                        task.description = caption.CreateStore();
                    }
                    break;
                // The focus handler is detached during deletion so that the row shifts it causes
                // do not run Leave and Enter on rows being removed. It is then called once by hand
                // with previous handle -1, which is not a data row here, so nothing is written
                // back and only the newly focused task is loaded.
                case ButtonPredefines.Delete:
                    ((GridView)gridView1).FocusedRowChanged -= gridView1_FocusedRowChanged;
                    GridViewExtenders.DeleteSelectedRowsOnKey(gridView1, TasksList, new KeyEventArgs(Keys.Delete), OnTaskDeletedByButton);
                    ((GridView)gridView1).FocusedRowChanged += gridView1_FocusedRowChanged;
                    gridView1_FocusedRowChanged(gridView1, new FocusedRowChangedEventArgs(-1, gridView1.FocusedRowHandle));
                    break;
            }
        }

        /// <summary>
        /// Order matters: save the task that lost focus, clear every editor, drop all violation
        /// groups, load the focused task, then refresh which groups are enabled. The editors are
        /// reused for all tasks, so skipping the clear step would mix one task's conditions into
        /// another.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var task = gridView1.GetRow(e.PrevFocusedRowHandle) as TaskItem;
            if (task != null)
            {
                TaskItem_Leave(task);
            }
            // Blank time editors stay blank when the new row holds no TaskItem, such as the
            // new-item row.
            BeginningTimeEdit.EditValue = EndingTimeEdit.EditValue = BodyTimeEdit.EditValue = null;
            useCaseConditionsControl.Controls.Clear();
            operatorConditionsControl.Controls.Clear();
            taskBodyUC.Clear();
            // The loop runs backwards because RemoveViolation takes each group out of the same
            // Items collection.
            for (int i = layoutControlGroup1.Items.Count - 1; i > -1; i--)
            {
                LayoutControlGroup violationGroup = layoutControlGroup1.Items[i] as LayoutControlGroup;
                if (violationGroup != null)
                {
                    RemoveViolation(violationGroup);
                }
            }
            task = gridView1.GetFocusedRow() as TaskItem;
            if (task != null)
            {
                TaskItem_Enter(task);
            }
            UpdateGroupsEnabled();
        }

        private void UpdateGroupsEnabled()
        {
            // The four groups are usable only while the focused row is a TaskItem; for an empty
            // list or the new-item row they are disabled.
            bool enabled = gridView1.GetFocusedRow() is TaskItem;
            violationsGroup.Enabled = endingGroup.Enabled = attributesGroup.Enabled = mainGroup.Enabled = enabled;
        }

        /// <summary>
        /// Both deletion callbacks only refresh the enabled state of the groups once rows are gone.
        /// </summary>
        private void OnTaskDeletedByButton(GridView view)
        {
            UpdateGroupsEnabled();
        }

        private void OnTaskDeletedByKey(GridView view)
        {
            UpdateGroupsEnabled();
        }

        /// <summary>
        /// Reads the editors back into the task. A time editor that is empty or holds a
        /// non-TimeSpan value gives null.
        /// </summary>
        private void TaskItem_Leave(TaskItem task)
        {
            if (task == null)
            {
                return;
            }
            task.BeginningTime = BeginningTimeEdit.EditValue as TimeSpan?;
            // If several condition controls are present, the last one found wins; with none,
            // BeginSettings keeps its old value. The end conditions below follow the same rule.
            foreach (BasicTaskUC basicTaskUC in useCaseConditionsControl.Controls.OfType<BasicTaskUC>())
            {
                task.BeginSettings = basicTaskUC.GetSettings();
            }
            task.EndingTime = EndingTimeEdit.EditValue as TimeSpan?;
            foreach (BasicTaskUC basicTaskUC in operatorConditionsControl.Controls.OfType<BasicTaskUC>())
            {
                task.EndSettings = basicTaskUC.GetSettings();
            }
            task.BodyTime = BodyTimeEdit.EditValue as TimeSpan?;
            task.StrictOrder = taskBodyUC.IsStrictOrder;
            task.geoFencesList = taskBodyUC.GetGeoFencesList();
            var list = new List<TaskViolationSettings>();
            // Each violation editor sits at group → layout item → PanelControl → first child
            // XtraScrollableControl → first child TaskViolationUC. An item that breaks this chain
            // at any step is skipped, and the resulting list follows layout order.
            foreach (var layoutControlGroup in layoutControlGroup1.Items.OfType<LayoutControlGroup>())
            {
                foreach (var layoutControlItem in layoutControlGroup.Items.OfType<LayoutControlItem>())
                {
                    if (layoutControlItem.Control is PanelControl == false)
                    {
                        continue;
                    }
                    if (!(((PanelControl)layoutControlItem.Control).Controls[0] is XtraScrollableControl xtraScrollableControl))
                    {
                        continue;
                    }
                    if (!(xtraScrollableControl.Controls[0] is TaskViolationUC taskViolationUC))
                    {
                        continue;
                    }
                    list.Add(taskViolationUC.GetSettings());
                }
            }
            // The list is replaced as a whole, so groups removed in the UI drop out of the task.
            task.ViolationSettings = list;
        }

        /// <summary>
        /// Builds fresh Leaf condition containers for the start and end conditions, fills each from
        /// the task's stored settings, translates them and docks them at the top of their scroll
        /// area. The caller must have cleared the scroll areas first, or the containers pile up.
        /// </summary>
        private void TaskItem_Enter(TaskItem task)
        {
            BeginningTimeEdit.EditValue = task.BeginningTime;
            BasicTaskContainer basicTaskContainer;
            basicTaskContainer = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.Leaf, AutoGraphShell,
                                                        Guid.Empty, UiDataSource)
            {
                Dock = DockStyle.Top
            };
            basicTaskContainer.RestoreSettings(task.BeginSettings);
            AutoGraphShell.TranslateForm((ContainerControl)basicTaskContainer);
            useCaseConditionsControl.Controls.Add(basicTaskContainer);

            EndingTimeEdit.EditValue = task.EndingTime;
            basicTaskContainer = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.Leaf, AutoGraphShell,
                                                        Guid.Empty, UiDataSource)
            {
                Dock = DockStyle.Top
            };

            basicTaskContainer.RestoreSettings(task.EndSettings);
            AutoGraphShell.TranslateForm((ContainerControl)basicTaskContainer);
            operatorConditionsControl.Controls.Add(basicTaskContainer);
            BodyTimeEdit.EditValue = task.BodyTime;
            taskBodyUC.IsStrictOrder = task.StrictOrder;
            taskBodyUC.SetGeoFencesList(task.geoFencesList);
            // Adds one violation group per stored entry; foreach needs ViolationSettings to be
            // non-null.
            foreach (TaskViolationSettings ts in task.ViolationSettings)
            {
                AddNewViolation(ts);
            }
        }

        /// <summary>
        /// Attached to the grid control's KeyDown. Delete follows the same detach, delete and
        /// replay steps as the row's delete button. Ctrl+C and Ctrl+V set Handled so the grid does
        /// not also run its own clipboard handling.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    GridViewExtenders.DeleteSelectedRowsOnKey(gridView1, TasksList, e, null);
                    break;
                case Keys.Delete:
                    ((GridView)gridView1).FocusedRowChanged -= gridView1_FocusedRowChanged;
                    GridViewExtenders.DeleteSelectedRowsOnKey(gridView1, TasksList, e, OnTaskDeletedByKey);
                    ((GridView)gridView1).FocusedRowChanged += gridView1_FocusedRowChanged;
                    gridView1_FocusedRowChanged(gridView1, new FocusedRowChangedEventArgs(-1, gridView1.FocusedRowHandle));
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        CopyTask();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        PasteTask();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        ///     Скопировать текущую задачу
        /// </summary>
        private void CopyTask()
        {
            // Serialises the focused task with the shared XML serializer settings. ToArray still
            // returns the bytes after the MemoryStream is disposed, and when no TaskItem is
            // focused the method returns before touching the clipboard. Clipboard failures are
            // logged and shown to the user.
            var ms = new MemoryStream();
            try
            {
                if (!(gridView1.GetFocusedRow() is TaskItem task))
                {
                    return;
                }
                var ss = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                ss.Serialize(task, ms);

            }
            finally
            {
                ms.Dispose();
            }

            try
            {
                Clipboard.SetData(DataFormats.Serializable, ms.ToArray());
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Ошибка копирования задачи", ex);
                XtraMessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///     Вставить задачу
        /// </summary>
        private void PasteTask()
        {
            // Accepts only a byte[] clipboard payload; anything else is silently ignored. Bytes
            // that do not deserialise to a TaskItem are logged as a warning, and exceptions are
            // logged and reported with str_CantPaste.
            try
            {
                var o = Clipboard.GetData(DataFormats.Serializable);
                if ((o as byte[]) != null)
                {
                    using (var ms = new MemoryStream((byte[])o))
                    {
                        var ss = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                        var task = ss.Deserialize(ms) as TaskItem;
                        if (task == null)
                        {
                            GlobalSettings.LogWarn("В буфере нет пригодных данных для вставки");
                            return;
                        }

                        // A new guid stops the pasted copy from sharing its identity with the task
                        // it was copied from.
                        task.TaskGuid = Guid.NewGuid();
                        TasksList.Add(task);
                        // A List raises no change notifications, so the grid is refreshed
                        // explicitly; focusing the last row then fires the focus handler, which
                        // loads the pasted task.
                        gridControl1.RefreshDataSource();
                        gridView1.MoveLast();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(str_CantPaste, ex);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Обрабатывает событие развертывания панели. Свернуть другие панели.
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события.</param>
        private void TasksUC_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            // Acts only on expansion; collapsing a group leaves the others as they are, so all
            // four can end up collapsed.
            if (e.Group.Expanded)
                CollapseAllOther(e.Group as LayoutControlGroup);
        }


        /// <summary>
        ///     Сворачивает все остальные панели
        /// </summary>
        /// <param name="group">панель, которую не нужно сворачивать.</param>
        private void CollapseAllOther(LayoutControlGroup group)
        {
            // Compares against the four fixed groups by reference. Example: expanding
            // attributesGroup collapses mainGroup, violationsGroup and endingGroup.
            if (group != mainGroup)
            {
                mainGroup.Expanded = false;
            }
            if (group != attributesGroup)
            {
                attributesGroup.Expanded = false;
            }
            if (group != violationsGroup)
            {
                violationsGroup.Expanded = false;
            }
            if (group != endingGroup)
            {
                endingGroup.Expanded = false;
            }
        }

        /// <summary>
        /// Добавляет новое нарушение.
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события.</param>
        private void AddViolationButton_Click(object sender, EventArgs e)
        {
            AddNewViolation(null);
        }

        /// <summary>
        /// Disposes each hosted control and detaches it from its item, untracks the group, empties
        /// it and removes it from layoutControlGroup1. The group must belong to
        /// layoutControlGroup1; otherwise IndexOf returns -1 and RemoveAt throws.
        /// </summary>
        private void RemoveViolation(LayoutControlGroup parentGroup)
        {
            for (int i = parentGroup.Items.Count - 1; i > -1; i--)
            {
                LayoutControlItem ctrItem = parentGroup.Items[i] as LayoutControlItem;
                if (ctrItem != null)
                {
                    Control panelControl = ctrItem.Control;
                    panelControl.Dispose();
                    ctrItem.Control = null;
                }
            }
            LayoutGroups.Remove(parentGroup);
            parentGroup.Items.Clear();
            layoutControlGroup1.Items.RemoveAt(layoutControlGroup1.Items.IndexOf(parentGroup));
        }

        #region Violation adding

        /// <summary>
        /// Обрабатывает событие развертывания нарушения
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события.</param>
        private void OnViolationSettingsDeployed(object sender, LayoutGroupEventArgs e)
        {
            // Expanding one violation collapses all other tracked violations; collapsing one
            // changes nothing else.
            if (e.Group.Expanded)
            {
                OnViolationSettingsCollapsed(e.Group as LayoutControlGroup);
            }
        }


        /// <summary>
        /// Сворачивает остальные нарушения
        /// </summary>
        /// <param name="e">Нарушение, которое не нужно сворачивать.</param>
        private void OnViolationSettingsCollapsed(LayoutControlGroup e)
        {
            // Only groups in LayoutGroups are affected; the group passed in stays as it is.
            foreach (LayoutControlGroup layoutControlGroup in LayoutGroups)
            {
                if (e != layoutControlGroup)
                {
                    layoutControlGroup.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Обработка события клика по нарушению
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргументы события</param>
        private void violation_ButtonClick(object sender, BaseButtonEventArgs e)
        {
            // Deletion needs confirmation, and answering No leaves the violation in place. The
            // sender must be the violation's own group.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation) ==
                DialogResult.No)
            {
                return;
            }
            var violationGroup = sender as LayoutControlGroup;
            RemoveViolation(violationGroup);
        }

        #endregion

        /// <summary>
        /// Updates a violation's header text; the control's Tag holds its layout group, and a null
        /// or empty title falls back to str_NewViolation.
        /// </summary>
        private void OnViolationSplit(TaskViolationUC violationControl, string title)
        {
            LayoutControlGroup group = violationControl.Tag as LayoutControlGroup;
            if (group != null)
            {
                group.Text = string.IsNullOrEmpty(title) ? str_NewViolation : title;
            }

        }

        /// <summary>
        /// Disposes the designer component container, which owns the binding source, before the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: grid panel, splitter, and the four right-hand groups that host the
        /// time editors, the condition scroll areas, the task body and the nested layout for
        /// violation groups. It also wires the grid, button, expand and settings events used above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl();
            panelControl6 = new PanelControl();
            label1 = new LabelControl();
            BodyTimeEdit = new TimeSpanEdit();
            panelControl5 = new PanelControl();
            label4 = new LabelControl();
            EndingTimeEdit = new TimeSpanEdit();
            panelControl4 = new PanelControl();
            label2 = new LabelControl();
            BeginningTimeEdit = new TimeSpanEdit();
            buttonPanel = new PanelControl();
            AddViolationButton = new SimpleButton();
            gridPanel = new PanelControl();
            gridControl1 = new GridControl();
            mapModelBindingSource = new BindingSource(components);
            gridView1 = new GridView();
            gridColumn1 = new GridColumn();
            repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            gridColumn2 = new GridColumn();
            panelControl1 = new PanelControl();
            operatorConditionsControl = new XtraScrollableControl();
            panelControl2 = new PanelControl();
            layoutControl2 = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            panelControl3 = new PanelControl();
            bodyScrollControl = new XtraScrollableControl();
            taskBodyUC = new TaskBodyUC();
            beginConditionsPanel = new PanelControl();
            useCaseConditionsControl = new XtraScrollableControl();
            rootGroup = new LayoutControlGroup();
            mainGroup = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem12 = new LayoutControlItem();
            attributesGroup = new LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            violationsGroup = new LayoutControlGroup();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            endingGroup = new LayoutControlGroup();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem13 = new LayoutControlItem();
            layoutControlItem8 = new LayoutControlItem();
            splitterItem1 = new SplitterItem();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)panelControl6).BeginInit();
            panelControl6.SuspendLayout();
            ((ISupportInitialize)BodyTimeEdit.Properties).BeginInit();
            ((ISupportInitialize)panelControl5).BeginInit();
            panelControl5.SuspendLayout();
            ((ISupportInitialize)EndingTimeEdit.Properties).BeginInit();
            ((ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((ISupportInitialize)BeginningTimeEdit.Properties).BeginInit();
            ((ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)mapModelBindingSource).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)layoutControl2).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            bodyScrollControl.SuspendLayout();
            ((ISupportInitialize)beginConditionsPanel).BeginInit();
            beginConditionsPanel.SuspendLayout();
            ((ISupportInitialize)rootGroup).BeginInit();
            ((ISupportInitialize)mainGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem12).BeginInit();
            ((ISupportInitialize)attributesGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)violationsGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)endingGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem13).BeginInit();
            ((ISupportInitialize)layoutControlItem8).BeginInit();
            ((ISupportInitialize)splitterItem1).BeginInit();
            SuspendLayout();
            // layoutControl1
            layoutControl1.Controls.Add(panelControl6);
            layoutControl1.Controls.Add(panelControl5);
            layoutControl1.Controls.Add(panelControl4);
            layoutControl1.Controls.Add(buttonPanel);
            layoutControl1.Controls.Add(gridPanel);
            layoutControl1.Controls.Add(panelControl1);
            layoutControl1.Controls.Add(panelControl2);
            layoutControl1.Controls.Add(panelControl3);
            layoutControl1.Controls.Add(beginConditionsPanel);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(936, 203, 632, 532);
            layoutControl1.Root = rootGroup;
            layoutControl1.Size = new Size(613, 420);
            layoutControl1.TabIndex = 0;
            layoutControl1.GroupExpandChanged += TasksUC_GroupExpandChanged;
            // panelControl6
            panelControl6.BorderStyle = BorderStyles.NoBorder;
            panelControl6.Controls.Add(label1);
            panelControl6.Controls.Add(BodyTimeEdit);
            panelControl6.Location = new Point(225, 153);
            panelControl6.Name = "panelControl6";
            panelControl6.Size = new Size(380, 29);
            panelControl6.TabIndex = 3;
            // label1
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.Appearance.Options.UseTextOptions = true;
            label1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            label1.AutoSizeMode = LabelAutoSizeMode.None;
            label1.Location = new Point(5, 8);
            label1.Name = "label1";
            label1.Size = new Size(277, 13);
            label1.TabIndex = 1;
            label1.Text = "";
            // BodyTimeEdit
            BodyTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BodyTimeEdit.EditValue = TimeSpan.Zero;
            BodyTimeEdit.Location = new Point(288, 5);
            BodyTimeEdit.Name = "BodyTimeEdit";
            BodyTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            BodyTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            BodyTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            BodyTimeEdit.Properties.Mask.EditMask = "";
            BodyTimeEdit.Size = new Size(87, 20);
            BodyTimeEdit.TabIndex = 0;
            // panelControl5
            panelControl5.BorderStyle = BorderStyles.NoBorder;
            panelControl5.Controls.Add(label4);
            panelControl5.Controls.Add(EndingTimeEdit);
            panelControl5.Location = new Point(225, 374);
            panelControl5.Name = "panelControl5";
            panelControl5.Size = new Size(380, 29);
            panelControl5.TabIndex = 2;
            // label4
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label4.Appearance.Options.UseTextOptions = true;
            label4.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            label4.AutoSizeMode = LabelAutoSizeMode.None;
            label4.Location = new Point(5, 8);
            label4.Name = "label4";
            label4.Size = new Size(277, 13);
            label4.TabIndex = 1;
            label4.Text = "";
            // EndingTimeEdit
            EndingTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EndingTimeEdit.EditValue = TimeSpan.Zero;
            EndingTimeEdit.Location = new Point(288, 5);
            EndingTimeEdit.Name = "EndingTimeEdit";
            EndingTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            EndingTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            EndingTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            EndingTimeEdit.Properties.Mask.EditMask = "";
            EndingTimeEdit.Size = new Size(87, 20);
            EndingTimeEdit.TabIndex = 0;
            // panelControl4
            panelControl4.BorderStyle = BorderStyles.NoBorder;
            panelControl4.Controls.Add(label2);
            panelControl4.Controls.Add(BeginningTimeEdit);
            panelControl4.Location = new Point(225, 26);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new Size(380, 28);
            panelControl4.TabIndex = 0;
            // label2
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.Appearance.Options.UseTextOptions = true;
            label2.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            label2.AutoSizeMode = LabelAutoSizeMode.None;
            label2.Location = new Point(5, 7);
            label2.Name = "label2";
            label2.Size = new Size(277, 13);
            label2.TabIndex = 1;
            label2.Text = "";
            // BeginningTimeEdit
            BeginningTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BeginningTimeEdit.EditValue = TimeSpan.Zero;
            BeginningTimeEdit.Location = new Point(288, 4);
            BeginningTimeEdit.Name = "BeginningTimeEdit";
            BeginningTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            BeginningTimeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            BeginningTimeEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            BeginningTimeEdit.Properties.Mask.EditMask = "";
            BeginningTimeEdit.Size = new Size(87, 20);
            BeginningTimeEdit.TabIndex = 0;
            // buttonPanel
            buttonPanel.BorderStyle = BorderStyles.NoBorder;
            buttonPanel.Controls.Add(AddViolationButton);
            buttonPanel.Location = new Point(219, 323);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new Size(265, 26);
            buttonPanel.TabIndex = 9;
            // AddViolationButton
            AddViolationButton.Location = new Point(5, 1);
            AddViolationButton.Name = "AddViolationButton";
            AddViolationButton.Size = new Size(128, 23);
            AddViolationButton.TabIndex = 0;
            AddViolationButton.Text = "";
            AddViolationButton.Click += AddViolationButton_Click;
            // gridPanel
            gridPanel.Controls.Add(gridControl1);
            gridPanel.Location = new Point(2, 2);
            gridPanel.Name = "gridPanel";
            gridPanel.Size = new Size(208, 416);
            gridPanel.TabIndex = 8;
            // gridControl1
            gridControl1.DataSource = mapModelBindingSource;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(2, 2);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit1 });
            gridControl1.ShowOnlyPredefinedDetails = true;
            gridControl1.Size = new Size(204, 412);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
            gridControl1.KeyDown += gridView1_KeyDown;
            // gridView1
            gridView1.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn2 });
            gridView1.FocusRectStyle = DrawFocusRectStyle.None;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            gridView1.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsMenu.EnableFooterMenu = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridView1.OptionsNavigation.UseTabKey = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridView1.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridView1.FocusedRowChanged += gridView1_FocusedRowChanged;
            // gridColumn1
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.Caption = "";
            gridColumn1.ColumnEdit = repositoryItemButtonEdit1;
            gridColumn1.FieldName = "";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // repositoryItemButtonEdit1
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Delete) });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            repositoryItemButtonEdit1.ButtonClick += GridView1_EditButtonClick;
            // gridColumn2
            gridColumn2.FieldName = "";
            gridColumn2.Name = "gridColumn2";
            // panelControl1
            panelControl1.Controls.Add(operatorConditionsControl);
            panelControl1.Location = new Point(225, 407);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(380, 5);
            panelControl1.TabIndex = 7;
            // operatorConditionsControl
            operatorConditionsControl.Dock = DockStyle.Fill;
            operatorConditionsControl.Location = new Point(2, 2);
            operatorConditionsControl.Name = "operatorConditionsControl";
            operatorConditionsControl.Size = new Size(376, 1);
            operatorConditionsControl.TabIndex = 3;
            // panelControl2
            panelControl2.BorderStyle = BorderStyles.NoBorder;
            panelControl2.Controls.Add(layoutControl2);
            panelControl2.Location = new Point(219, 353);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(265, 261);
            panelControl2.TabIndex = 6;
            // layoutControl2
            layoutControl2.Dock = DockStyle.Fill;
            layoutControl2.Location = new Point(0, 0);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.Root = layoutControlGroup1;
            layoutControl2.Size = new Size(265, 261);
            layoutControl2.TabIndex = 0;
            // layoutControlGroup1
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(265, 261);
            layoutControlGroup1.TextVisible = false;
            // panelControl3
            panelControl3.Controls.Add(bodyScrollControl);
            panelControl3.Location = new Point(225, 186);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new Size(380, 127);
            panelControl3.TabIndex = 5;
            // bodyScrollControl
            bodyScrollControl.Controls.Add(taskBodyUC);
            bodyScrollControl.Dock = DockStyle.Fill;
            bodyScrollControl.Location = new Point(2, 2);
            bodyScrollControl.Name = "bodyScrollControl";
            bodyScrollControl.Size = new Size(376, 123);
            bodyScrollControl.TabIndex = 1;
            // taskBodyUC
            taskBodyUC.Dock = DockStyle.Fill;
            taskBodyUC.Location = new Point(0, 0);
            taskBodyUC.Name = "taskBodyUC";
            taskBodyUC.Size = new Size(376, 123);
            taskBodyUC.TabIndex = 0;
            // beginConditionsPanel
            beginConditionsPanel.Controls.Add(useCaseConditionsControl);
            beginConditionsPanel.Location = new Point(225, 58);
            beginConditionsPanel.Name = "beginConditionsPanel";
            beginConditionsPanel.Size = new Size(380, 61);
            beginConditionsPanel.TabIndex = 4;
            // useCaseConditionsControl
            useCaseConditionsControl.Dock = DockStyle.Fill;
            useCaseConditionsControl.Location = new Point(2, 2);
            useCaseConditionsControl.Name = "useCaseConditionsControl";
            useCaseConditionsControl.Size = new Size(376, 57);
            useCaseConditionsControl.TabIndex = 1;
            // rootGroup
            rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new BaseLayoutItem[] { mainGroup, attributesGroup, violationsGroup, endingGroup, layoutControlItem8, splitterItem1 });
            rootGroup.Name = "rootGroup";
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootGroup.Size = new Size(613, 420);
            rootGroup.TextVisible = false;
            // mainGroup
            mainGroup.AppearanceGroup.Font = new Font("", 8.25f, FontStyle.Bold);
            mainGroup.AppearanceGroup.Options.UseFont = true;
            mainGroup.ExpandButtonVisible = true;
            mainGroup.ExpandOnDoubleClick = true;
            mainGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            mainGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem12 });
            mainGroup.Location = new Point(217, 0);
            mainGroup.Name = "mainGroup";
            mainGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            mainGroup.Size = new Size(396, 127);
            mainGroup.Text = "";
            // layoutControlItem1
            layoutControlItem1.Control = beginConditionsPanel;
            layoutControlItem1.Location = new Point(0, 32);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(384, 65);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // layoutControlItem12
            layoutControlItem12.Control = panelControl4;
            layoutControlItem12.Location = new Point(0, 0);
            layoutControlItem12.MaxSize = new Size(0, 32);
            layoutControlItem12.MinSize = new Size(5, 32);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new Size(384, 32);
            layoutControlItem12.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem12.TextSize = new Size(0, 0);
            layoutControlItem12.TextVisible = false;
            // attributesGroup
            attributesGroup.AppearanceGroup.Font = new Font("", 8.25f, FontStyle.Bold);
            attributesGroup.AppearanceGroup.Options.UseFont = true;
            attributesGroup.ExpandButtonVisible = true;
            attributesGroup.ExpandOnDoubleClick = true;
            attributesGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            attributesGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem2, layoutControlItem6 });
            attributesGroup.Location = new Point(217, 127);
            attributesGroup.Name = "attributesGroup";
            attributesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            attributesGroup.Size = new Size(396, 194);
            attributesGroup.Text = "";
            // layoutControlItem2
            layoutControlItem2.Control = panelControl3;
            layoutControlItem2.Location = new Point(0, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(384, 131);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem6
            layoutControlItem6.Control = panelControl6;
            layoutControlItem6.Location = new Point(0, 0);
            layoutControlItem6.MaxSize = new Size(0, 33);
            layoutControlItem6.MinSize = new Size(5, 33);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(384, 33);
            layoutControlItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // violationsGroup
            violationsGroup.AppearanceGroup.Font = new Font("", 8.25f, FontStyle.Bold);
            violationsGroup.AppearanceGroup.Options.UseFont = true;
            violationsGroup.ExpandButtonVisible = true;
            violationsGroup.Expanded = false;
            violationsGroup.ExpandOnDoubleClick = true;
            violationsGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            violationsGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem4, layoutControlItem11 });
            violationsGroup.Location = new Point(217, 321);
            violationsGroup.Name = "violationsGroup";
            violationsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            violationsGroup.Size = new Size(396, 27);
            violationsGroup.Text = "";
            // layoutControlItem4
            layoutControlItem4.Control = panelControl2;
            layoutControlItem4.Location = new Point(0, 30);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(269, 265);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // layoutControlItem11
            layoutControlItem11.Control = buttonPanel;
            layoutControlItem11.Location = new Point(0, 0);
            layoutControlItem11.MaxSize = new Size(0, 30);
            layoutControlItem11.MinSize = new Size(5, 30);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new Size(269, 30);
            layoutControlItem11.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem11.TextSize = new Size(0, 0);
            layoutControlItem11.TextVisible = false;
            // endingGroup
            endingGroup.AppearanceGroup.Font = new Font("", 8.25f, FontStyle.Bold);
            endingGroup.AppearanceGroup.Options.UseFont = true;
            endingGroup.ExpandButtonVisible = true;
            endingGroup.ExpandOnDoubleClick = true;
            endingGroup.HeaderButtonsLocation = GroupElementLocation.AfterText;
            endingGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem5, layoutControlItem13 });
            endingGroup.Location = new Point(217, 348);
            endingGroup.Name = "endingGroup";
            endingGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            endingGroup.Size = new Size(396, 72);
            endingGroup.Text = "";
            // layoutControlItem5
            layoutControlItem5.Control = panelControl1;
            layoutControlItem5.Location = new Point(0, 33);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(384, 9);
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // layoutControlItem13
            layoutControlItem13.Control = panelControl5;
            layoutControlItem13.Location = new Point(0, 0);
            layoutControlItem13.MaxSize = new Size(0, 33);
            layoutControlItem13.MinSize = new Size(5, 33);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new Size(384, 33);
            layoutControlItem13.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem13.TextSize = new Size(0, 0);
            layoutControlItem13.TextVisible = false;
            // layoutControlItem8
            layoutControlItem8.Control = gridPanel;
            layoutControlItem8.Location = new Point(0, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(212, 420);
            layoutControlItem8.TextSize = new Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // splitterItem1
            splitterItem1.AllowHotTrack = true;
            splitterItem1.Location = new Point(212, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new Size(5, 420);
            // TaskEditor
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "TaskEditor";
            SettingsGroupIndex = 4;
            Size = new Size(613, 420);
            Text = "";
            SetControlSettings += TaskEditor_SetControlSettings;
            GetControlSettings += TaskEditor_GetControlSettings;
            Load += TaskEditor_Load;
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)panelControl6).EndInit();
            panelControl6.ResumeLayout(false);
            ((ISupportInitialize)BodyTimeEdit.Properties).EndInit();
            ((ISupportInitialize)panelControl5).EndInit();
            panelControl5.ResumeLayout(false);
            ((ISupportInitialize)EndingTimeEdit.Properties).EndInit();
            ((ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            ((ISupportInitialize)BeginningTimeEdit.Properties).EndInit();
            ((ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)mapModelBindingSource).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((ISupportInitialize)layoutControl2).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            bodyScrollControl.ResumeLayout(false);
            ((ISupportInitialize)beginConditionsPanel).EndInit();
            beginConditionsPanel.ResumeLayout(false);
            ((ISupportInitialize)rootGroup).EndInit();
            ((ISupportInitialize)mainGroup).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem12).EndInit();
            ((ISupportInitialize)attributesGroup).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)violationsGroup).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)endingGroup).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem13).EndInit();
            ((ISupportInitialize)layoutControlItem8).EndInit();
            ((ISupportInitialize)splitterItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
