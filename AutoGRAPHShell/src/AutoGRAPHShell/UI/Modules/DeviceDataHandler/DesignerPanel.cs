/*
 * Shows the device data handler's designer parameters as a tree and keeps that tree in step with a
 * DeviceDataHandlerSynchronizer. When settings load, the panel seeds the synchronizer once and
 * takes its parameter list. It then relabels the group and common-expression entries from
 * GlobalSettings.CommonFields, sorts the groups into ParamGroupType order, picks the parameter to
 * select and rebuilds the tree through RefreshGlobalParamsList. A focus change or a settings save
 * passes the focused node to SaveNodeSettings, hands the list back to the synchronizer and merges
 * it with grpsAndPrms. A save also records node expansion and the focused guid in the settings
 * object. OnDesignerParamsRefreshed rebinds the tree to the synchronizer's current list.
 */
using AGInterfaces;
using AGInterfaces.Localization;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, AGInterfaces.IWebLookups
    {
        //поле интерфейс
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;
        //поле константа
        private const string ExpressionParamKey = "DesignerParamExpression";
        //список настроек схем
        private List<DesignerParam> designerParams;
        //функция синхронизации
        internal DeviceDataHandlerSynchronizer Synchronizer;
        //дополнительные параметры
        private AdditionalParamList additionalParams;
        //коллекция маленьких картинок
        public static DevExpress.Utils.ImageCollection SmallImages;
        //переменная с гуидом параметра
        System.Guid selectedParamGuid;
        int pendingCount;
        /// <summary>
        /// Guid of the element whose settings were last loaded. It is taken from the event even
        /// when that event carries no CalcPrmsSettings.
        /// </summary>
        Guid ownGuid;
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private PanelControl topPanel;
        private LayoutControlGroup rootGroup;
        private TreeList paramTree;
        private TreeListColumn editColumn;
        private TreeListColumn descriptionColumn;
        private TreeListColumn typeColumn;
        private TreeListColumn guidColumn;
        private TreeListColumn buttonColumn;
        private RepositoryItemButtonEdit buttonEditRepository;
        private XtraScrollableControl scrollHost;
        private LayoutControlItem settingsLayoutItem;
        private PanelControl bottomPanel;
        private LayoutControlItem comboLayoutItem;
        private LayoutControlItem paramItem;
        private SplitterItem splitter;
        private LabelControl nameLabel;
        private LabelControl descriptionLabel;
        private TextEdit nameEdit;
        private PanelControl editPanel;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validator;
        private ButtonEdit descriptionEdit;
        private RepositoryItemButtonEdit expressionRepository;
        private RepositoryItemButtonEdit buttonRepository;
        private LabelControl expressionLabel;
        private CheckedComboBoxEdit additionalTypesEdit;
        private BarManager bars;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem CopyItem2;
        private BarButtonItem PasteItem;
        private PopupMenu ContextMenu;
        private BarSubItem AddItem;
        private BarButtonItem EditItem;
        private BarButtonItem DeleteItem;
        private BarButtonItem MoveItem;
        private BarButtonItem ImportItem;
        private DevExpress.Utils.ImageCollection icons;
        private LabelControl valueLabel;
        private SpinEdit thicknessEdit;
        private ButtonEdit formulaEdit;
        private LabelControl orderLabel;
        private LabelControl formulaLabel;
        private ButtonEdit expressionEdit;
        private LabelControl unitLabel;
        private ColorEdit colorEdit;
        internal LayoutControlItem colorItem;
        private BarButtonItem PasteMenuItem;
        [Translatable]
        public string str_FieldIsEmpty = "";
        /// <summary>
        /// Starts as true. RefreshGlobalParamsList restores node expansion and the focused node
        /// only while this is false.
        /// </summary>
        bool isDirty = true;
        //initialize
        public DesignerPanel()
        {
            InitializeComponent();
        }//initialize
        //управление сеттингсом
        private void OnSettingsLoaded(Object e, ControlSettingsEventArgs f)
        {
            // Set before the type check below, so it changes on every settings load, including
            // ones this panel then ignores.
            ownGuid = f.Guid;
            //если пришел соответствующий сеттинг
            CalcPrmsSettings _settings = f.SettingsObject as CalcPrmsSettings;
            if (_settings != null)
            {
                //произошла инициализация?
                if (!Synchronizer.initialized)
                {
                    //да
                    Synchronizer.fromSettingsObjectToSynchronizer(_settings);
                    // The flag makes the synchronizer read the settings object only on the first
                    // load. Later loads keep whatever list the synchronizer already holds.
                    Synchronizer.initialized = true;
                } //да
                //на всякий случай переименовываем
                var _com = GlobalSettings.CommonFields;
                // Rebuilt from the common field strings on every CalcPrmsSettings load.
                additionalParams = new AdditionalParamList(_com);
                // This is the synchronizer's own list object, not a copy, so the renaming and
                // reordering below also change the list the synchronizer holds.
                designerParams = Synchronizer.designerParamsList;
                // Group captions are overwritten from the current CommonFields strings on every
                // load, whatever text was stored with them.
                designerParams.GetParamByType(ParamGroupType.Common).ParamDescription = _com.str_Common;
                designerParams.GetParamByType(ParamGroupType.GeoFence).ParamDescription = _com.str_GeoFences;
                designerParams.GetParamByType(ParamGroupType.Sensor).ParamDescription = _com.str_Sensors;
                designerParams.GetParamByType(ParamGroupType.FuelLevel).ParamDescription = _com.str_FuelLevels;
                designerParams.GetParamByType(ParamGroupType.Tanks).ParamDescription = _com.str_Tanks;
                designerParams.GetParamByType(ParamGroupType.Rotation).ParamDescription = _com.str_Rotations;
                designerParams.GetParamByType(ParamGroupType.Consumption).ParamDescription = _com.str_Consumptions;
                designerParams.GetParamByType(ParamGroupType.Engine).ParamDescription = _com.str_Engines;
                designerParams.GetParamByType(ParamGroupType.Temperature).ParamDescription = _com.str_Temperatures;
                designerParams.GetParamByType(ParamGroupType.Pressure).ParamDescription = _com.str_Pressures;
                designerParams.GetParamByType(ParamGroupType.Distance).ParamDescription = _com.str_Distances;
                designerParams.GetParamByType(ParamGroupType.Level).ParamDescription = _com.str_Levels;
                designerParams.GetParamByType(ParamGroupType.ID).ParamDescription = _com.str_IDs;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.Speed)).ParamDescription = _com.str_Speed;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.AreaCalculation)).ParamDescription = _com.str_AreaCalculation;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.WorkingTimeControl)).ParamDescription = _com.str_WorkingTimeControl;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.Tachograph)).ParamDescription = _com.str_Tachograph;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.TableParams)).ParamDescription = _com.str_TableParams;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.FinalParams)).ParamDescription = _com.str_FinalParams;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.DrivingQuality)).ParamDescription = _com.str_DrivingQuality;
                ((DesignerParam)designerParams.GetCommonExpressionByChildType(CommonChildType.TechControl)).ParamDescription = _com.str_TechControl;
                //упорядочиваем группы параметров по значениям ParamGroupType
                foreach (ParamGroupType _ in Enum.GetValues(typeof(ParamGroupType)))
                {
                    //присваиваем значение элементу SD
                    DesignerParam _sd = designerParams.GetParamByType(_);
                    //пропускаем значения за пределами списка параметров
                    if ((int)_ >= designerParams.Count() - 1)
                        //переходим к следующему
                        continue;
                    //дли тех наборов что содержат параметры не прошедшие сортировку
                    if (designerParams.IndexOf(_sd) != (int)_)
                    {
                        //вырезаем параметр
                        designerParams.Remove(_sd);
                        //вставляем заново на тот уровень, который представлен перечислением
                        designerParams.Insert((int)_, _sd);
                    }
                }
                // Default selection comes from the saved settings. It is replaced below only if a
                // matching parameter is found from the previously edited settings.
                selectedParamGuid = _settings.SelectedGuid;
                //оригинальный параметр
                var _originEditedParam = f.PrevEditedSettingsObject as CalcPrmsSettings;
                // Remapping needs both the previous and the new parameter lists. Without either
                // one, the saved SelectedGuid stands.
                if (_originEditedParam?.designerParamsList != null && _settings.designerParamsList != null)
                {
                    //ищем мастер параметр по выбранному выражению
                    DesignerParam _masterParam = _originEditedParam.designerParamsList.FirstOrDefault(s => (_originEditedParam.SelectedExpr ?? "").StartsWith(s.ParamName));
                    //дли _masterParam_ содержащего в себе ссылку на параметры
                    if (_masterParam != null)
                    {
                        // The master parameter is mapped three ways. A non-manual Common entry
                        // maps by its CommonChildType. Any other non-manual entry maps by guid
                        // text, with fallbacks. A manual entry maps to its group parameter.
                        DesignerParam _pparam = null;
                        if (_masterParam.paramType != ParamType.Manual && _masterParam.ParamGroupType == ParamGroupType.Common)
                        {
                            // Only expression entries carry a CommonChildType. A Common non-manual
                            // entry that is not an expression leaves _pparam null, so the
                            // selection stays unchanged.
                            DesignerParamExpression _expr = _masterParam as DesignerParamExpression;
                            if (_expr != null)
                                _pparam = _settings.designerParamsList.GetCommonExpressionByChildType(_expr.CommonChildType);
                        }
                        else if (_masterParam.paramType != ParamType.Manual)
                        {
                            // Compares each guid, with its dashes turned into underscores, against
                            // the first 32 characters of the master's ParamName. Substring throws
                            // if that name is shorter than 32 characters.
                            _pparam = _settings.designerParamsList.FirstOrDefault(_ => _.ParamGuid.ToString().Replace("-", "_") == _masterParam.ParamName.Substring(0, 32));
                            if (_pparam == null)
                            {
                                // Second attempt repeats the same name comparison, limited to
                                // expression entries. If that also fails, the parameter's group
                                // node is used instead.
                                _pparam = _settings.designerParamsList.OfType<DesignerParamExpression>().FirstOrDefault(_ => _.ParamGuid.ToString().Replace("-", "_") == _masterParam.ParamName.Substring(0, 32));
                                //дли _PP_ содержащего в себе ссылку на параметр
                                if (_pparam == null)
                                    _pparam = _settings.designerParamsList.GetParamByType(_masterParam.ParamGroupType);
                            }
                        }
                        else
                            //присваиваем значение элементу PP
                            _pparam = _settings.designerParamsList.GetParamByType(_masterParam.ParamGroupType);
                        // When no counterpart is found, selectedParamGuid keeps the SelectedGuid
                        // read from the settings above.
                        if (_pparam != null)
                            selectedParamGuid = _pparam.ParamGuid;
                    } //выбираем мастер параметр
                }
                //refresh
                RefreshGlobalParamsList();
            }
        }//управление сеттингсом

        //обновление списка параметров из синхронизатора
        private void OnDesignerParamsRefreshed(object e, EventArgs f)
        {
            // Rebinding to the synchronizer's list, then rebuilding, makes the tree show whatever
            // list the synchronizer currently holds.
            designerParams = Synchronizer.designerParamsList;
            RefreshGlobalParamsList();
        }//обновление списка параметров из синхронизатора

        //процедура сериализации параметров настроек
        private void OnSettingsSaving(Object e, ControlSettingsEventArgs f)
        {
            //получаем сеттинг
            CalcPrmsSettings _settings = f.SettingsObject as CalcPrmsSettings;
            if (_settings == null)
                return;
            // Tree nodes are keyed by ParamGuid, so each parameter is matched to its node by guid.
            // Parameters with no node keep their previous NodeExpanded value.
            for (Int32 i = 0; i < designerParams.Count; i++)
            {
                DesignerParam item = designerParams[i];
                TreeListNode _node = paramTree.FindNodeByKeyID(item.ParamGuid);
                if (_node != null)
                    item.NodeExpanded = _node.Expanded;
            }
            if (paramTree.FocusedNode != null)
                _settings.SelectedGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
            // Called with the focused node even when that node is null.
            SaveNodeSettings(paramTree.FocusedNode);
            // Hands the panel's list back as the synchronizer's list before the merge, so
            // mergeLists works on the edited entries.
            Synchronizer.designerParamsList = designerParams;
            // Static merge of the designer list with the synchronizer's grpsAndPrms, given the
            // shell for lookups.
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
            // The null-conditional and FirstOrDefault let a null correction-settings value reach
            // setSettings when the device has none.
            Synchronizer.setSettings(_settings, Shell.GetMySettings(SettingsType.CorrByParams, ElementType.Device, f.Guid, InheritType.Inherited)?.OfType<CorrByPrmsSettings>().FirstOrDefault()); // a group of a new scheme holds none yet
        }//процедура сериализации параметров настроек

        //смена выделенной ноды
        private void OnFocusedNodeChanged(Object e, EventArgs f)
        {
            //выделение
            TreeListNode focusedNode = paramTree.FocusedNode;
            // With no focused node, the previously selected guid is kept and is restored on the
            // next refresh.
            if (focusedNode != null)
            {
                //сфокусированная нода присваивает знаечние Гуиду данного параметра
                selectedParamGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
            }
            // Runs on every focus change, so the list and its merge are updated while the user
            // moves through the tree, not only on save.
            SaveNodeSettings(paramTree.FocusedNode);
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
        }//смена выделенной ноды

        //установка коллекции маленьких картинок
        internal void SetSmallImages(AGInterfaces.Extenders.ImageCollection e) => SmallImages = e.ToDEImageCollection();//установка коллекции маленьких картинок

        //обновление дерева параметров
        public void RefreshGlobalParamsList()
        {
            // Expansion state is read from the old nodes before rebinding. The rebind rebuilds the
            // nodes and would otherwise lose that state.
            try
            {
                //запоминаем раскрытость нод
                foreach (DesignerParam param in designerParams)
                {
                    //присваиваем значение элементу нода, которая находится по ключу который идет из параметра PARAM
                    TreeListNode _node = paramTree.FindNodeByKeyID(param.ParamGuid);
                    if (_node != null)
                        //свойство раскрытости содержит ссылку на свойство раскрытости ноды
                        param.NodeExpanded = _node.Expanded;
                }
                // BeginUpdate pauses redrawing during the rebind. The finally block below pairs it
                // with EndUpdate even if the rebind throws.
                paramTree.BeginUpdate();
                //наполняем дерево
                paramTree.DataSource = null;
                paramTree.DataSource = designerParams;
            }
            finally
            {
                // Nodes exist again only after EndUpdate, so expansion and focus are restored
                // after this call.
                paramTree.EndUpdate();
                //восстанавливаем раскрытость нод
                if (!isDirty)
                {
                    // Reapplies each parameter's stored NodeExpanded to its rebuilt node, found by
                    // ParamGuid. Parameters without a node are skipped.
                    foreach (DesignerParam param in designerParams)
                    {
                        TreeListNode node = paramTree.FindNodeByKeyID(param.ParamGuid);
                        //если нода найдена
                        if (node != null)
                            node.Expanded = param.NodeExpanded;
                    }
                    // Looks up the node for selectedParamGuid. If the guid matches no node, focus
                    // and scrolling stay where the rebind left them.
                    TreeListNode n = paramTree.FindNodeByKeyID(selectedParamGuid);
                    //ищем нужную ноду по идентификатору и выделяем ее
                    if (n != null)
                    {
                        paramTree.FocusedNode = n;
                        // Focusing the edit column puts keyboard input on the editable cell of the
                        // chosen row.
                        paramTree.FocusedColumn = editColumn;
                        paramTree.MakeNodeVisible(n);
                        // After MakeNodeVisible, this scrolls further so that the focused node
                        // becomes the top visible row; for example, a node at visible index 7
                        // becomes the first row shown.
                        paramTree.TopVisibleNodeIndex = paramTree.GetVisibleIndexByNode(n);
                    }
                } //и позиционируемся на ноду с фокусом
            }
        }//обновление дерева параметров
    }
}
