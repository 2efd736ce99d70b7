/*
 * Shows a set of tabbed stage views for the selected device and keeps the tabs, their toolbar
 * switch items and their saved settings in step. RebuildTabs adds or removes tab pages to match
 * the stage descriptions and fills the parameter, event and alias name lists. It uses those lists
 * to decide which tabs are visible. A tab's StagesViewerControl is only created the first time
 * that tab is selected, in OnTabPageChanged; until then its StageTag holds the stage, position and
 * saved settings. All views share one ColumnsEditForm, the band cache and the preset list, and the
 * settings handlers move tab layout and editor-form geometry to and from ViewSettings.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using System.Collections.Generic;
using AGInterfaces.UI.Extenders;
using System.Linq;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using AutoGRAPHShell.Modules.StagesViewer;
#endregion

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	
	/// <summary>
	/// Панель просмотра стадий
	/// </summary>
	public partial class StagesViewerPanel : ModuleControl
	{
        #region Вложенные классы

            /// <summary>
            /// Контейнер для видов
            /// </summary>
            private sealed class StageTag
            {
                /// <summary>
                /// View shown on the tab; stays null until the tab is first selected, so the
                /// broadcast methods skip unopened tabs.
                /// </summary>
                internal StagesViewerControl StagesControl;

                /// <summary>
                /// Saved settings for the tab; they are loaded into the view when it is built and
                /// copied back unchanged on save if the view was never built.
                /// </summary>
                internal ItemViewSettings ItemSettings;

                /// <summary>
                /// Stage description kept by RebuildTabs for a tab whose view does not exist yet;
                /// applied when the view is created on first selection.
                /// </summary>
                internal ParamTabStages Stage;

                /// <summary>
                /// View position kept together with Stage for the deferred view creation; it is
                /// also reused each time an existing view is reselected.
                /// </summary>
                internal PositionType Position;

                internal StageTag()
                {
                }

                /// <summary>
                /// Used both for new tabs (with empty settings) and for tabs restored from saved
                /// settings.
                /// </summary>
                internal StageTag(ItemViewSettings itemViewSettings)
                {
                    ItemSettings = itemViewSettings;
                }
            }

        #endregion

        #region Данные

            #region Переменные

                /// <summary>
                /// Оболочка
                /// </summary>
                internal AGInterfaces.UI.IAutoGRAPHShell Shell;

                /// <summary>
                /// Идентификатор выбранного устройства(групповой идентификатор)
                /// </summary>
                internal Guid CurrentPresetGuid;

                /// <summary>
                /// Информация о фиксированных полосах
                /// </summary>
                internal Dictionary<Guid, Dictionary<String, List<AGFixedBandInfo>>> FixedBandInfos;

            #endregion

            #region Свойства

                /// <summary>
                /// Список предустановок
                /// </summary>
                internal List<PresetItem> Presets
                {
                    // Each newly built view gets this same list reference, set in
                    // constructTabPageHandler.
                    get;
                    set;
                }

            #endregion

            /// <summary>
            /// Single editor form shared by every view on the panel; it is created lazily, either
            /// when settings are applied or when the first view is built.
            /// </summary>
            internal ColumnsEditForm columnsEditForm;

            #region Приватные данные

                /// <summary>
                /// Имена параметров
                /// </summary>
                private readonly List<String> _lstParameterFieldName = new List<String>();

                /// <summary>
                /// Имена событий
                /// </summary>
                private readonly List<String> _lstEventFieldName = new List<String>();

                /// <summary>
                /// Альтернативные имена параметров
                /// </summary>
                private readonly List<String> _lstParameterAlias = new List<String>();

                /// <summary>
                /// False while RebuildTabs runs, so page changes caused by the rebuild are not
                /// recorded as the user's choice in _prevSelectedTabPageIndex.
                /// </summary>
                private Boolean _isViewLoaded = true;

                /// <summary>
                /// Index of the last tab the user selected outside a rebuild; -1 means none.
                /// RebuildTabs reselects it when it is still in range and visible.
                /// </summary>
                private int _prevSelectedTabPageIndex = -1;

            #endregion

            #region Элементы управления

                /// <summary>
                /// Holds components such as imageCollection and barManager so they are disposed
                /// with the panel.
                /// </summary>
                private System.ComponentModel.IContainer components;

                /// <summary>
                /// Tab headers are hidden; tabs are switched through the check items on barTabs.
                /// </summary>
                private XtraTabControl tabElementStages;

                private ImageCollection imageCollection;

                private BarManager barManager;

                private Bar barTabs;

                private BarDockControl barDockControlTop;

                private BarDockControl barDockControlBottom;

                private BarDockControl barDockControlLeft;

                private BarDockControl barDockControlRight;

            #endregion

        #endregion

		#region Конструктор

			/// <summary>
			/// Конструктор
			/// </summary>
			public StagesViewerPanel()
			{

				// Wires the settings, load and page-change handlers, so none of them fire before
				// this call.
				InitializeComponent();
			}

        #endregion

        #region Обработчики

            public void HideEditForm()
            {
                // Assumes the shared editor form has already been created; otherwise
                // columnsEditForm is null here.
                this.columnsEditForm.Close();
            }

            #region Контейнерные методы

                #region GetTabPages

                /// <summary>
                /// Список вкладок
                /// </summary>
                /// <returns>Список вкладок</returns>
                private IEnumerable<StageTag> GetTabPages()
                    => tabElementStages.TabPages.Select(page => page.Tag as StageTag).WhereNotNull();

                #endregion

                #region GetTabControls

                /// <summary>
                /// Список вкладок
                /// </summary>
                /// <returns>Список вкладок</returns>
                private IEnumerable<StagesViewerControl> GetTabControls()
                    => GetTabPages().Select(unit => unit.StagesControl).WhereNotNull();

                #endregion

                #region ReleaseTabControls

                /// <summary>
                /// Отписывает виды вкладок от событий
                /// </summary>
                internal void ReleaseTabControls()
                {
                    // Only tabs whose view has been built are visited, because GetTabControls
                    // drops null views.
                    foreach (StagesViewerControl stage in GetTabControls())
                        stage.DisposeSubscription();
                }

                #endregion

                #region ResetStagesControls

                /// <summary>
                /// Останавливает таймеры обновления во всех видах
                /// </summary>
                internal void ResetStagesControls()
                {
                    // Only views that already exist are stopped; tabs never opened have no timer.
                    foreach (StagesViewerControl stage in GetTabControls())
                        stage.StopRefreshTimer();
                }

                #endregion

                #region ApplyTimeRange

                /// <summary>
                /// Выбирает строку, соответствующую времени, во всех видах
                /// </summary>
                /// <param name="rangesGroupIndex">Индекс группы диапазонов времени</param>
                /// <param name="newDate">Новая дата в группе диапазонов во времени</param>
                /// <param name="useApply">Принудительно обновить время в датаедитах</param>
                internal void ApplyTimeRange(Int32 rangesGroupIndex, DateTime newDate, Boolean useApply)
                {
                    // Passes the same time position to every built view, so all opened tabs stay
                    // on the same moment.
                    foreach (StagesViewerControl stage in GetTabControls())
                        stage.SelectRowAtTime(rangesGroupIndex, newDate, useApply);
                }

                #endregion

                #region AssignShell

                /// <summary>
                /// Обновляет шелл
                /// </summary>
                /// <param name="shell">Шелл</param>
                internal void AssignShell(AGInterfaces.IAutoGRAPHShell shell)
                {
                    // The shell is cast to the UI shell interface that the views require.
                    foreach (StagesViewerControl stage in GetTabControls())
                        stage.InitializeView((AGInterfaces.UI.IAutoGRAPHShell)shell);
                }

                #endregion

                #region RefreshFirstControl

                /// <summary>
                /// Удаляет отсутствующие элементы в первом виде
                /// </summary>
                internal void RefreshFirstControl()
                {
                    // First built view in tab order, which need not be the first tab if that tab
                    // was never opened.
                    var control = GetTabControls().FirstOrDefault();
                    control?.PruneMissingElements();
                }

                #endregion

            #endregion

            #region RebuildTabs

            /// <summary>
            /// Восстановление параметров панели
            /// </summary>
            /// <param name="ashell">Оболочка</param>
            /// <param name="stagesInformation">Описание вкладок</param>
            /// <param name="viewType">Тип вида</param>
            /// <param name="horizontalView">Горизонтальная ориентация</param>
            /// <param name="deviceId">Групповой идентификатор устройства</param>
            /// <param name="isViewForceUpdate">Режим принудительного перестроения без isChanged</param>
            internal void RebuildTabs(AGInterfaces.IAutoGRAPHShell ashell, List<ParamTabStages> stagesInformation, PositionType viewType, Boolean horizontalView, Guid deviceId, Boolean isViewForceUpdate)
            {
                // A different device always forces the views to rebuild, even when the caller did
                // not request it.
                if (this.CurrentPresetGuid != deviceId)
                    isViewForceUpdate = true;

                // установка идентификатора устройства
                this.CurrentPresetGuid = deviceId;

                // Cleared until the end of the method so that selection changes made here leave
                // _prevSelectedTabPageIndex alone.
                _isViewLoaded = false;

                XtraTabPageCollection pageCollection = tabElementStages.TabPages;

                // если это усройств больше, чем число закладок - удаляем ненадобные
                while (pageCollection.Count > stagesInformation.Count)
                {
                    // Always removes the page just past the required count; e.g. with 5 pages and
                    // 3 stages it removes index 3 twice, leaving pages 0 to 2.
                    pageCollection.RemoveAt(stagesInformation.Count);
                    // Keeps one switch item per page, since the loop below indexes the bar links
                    // by page index.
                    RemoveSwitchViewMode();
                }
                // добавляем закладки
                while (pageCollection.Count < stagesInformation.Count)
                {
                    XtraTabPage tabPage = new XtraTabPage();
                    // New pages start with empty settings and no view; the view is built when the
                    // page is first selected.
                    StageTag stageTag = new StageTag(new ItemViewSettings());
                    tabPage.Tag = stageTag;
                    tabElementStages.TabPages.Add(tabPage);
                    AddSwitchViewMode();
                }

                // Must run before the filter, which reads the name lists this call refills from
                // the shell's machine parameters.
                PresetHead_ChangedHandler(ashell);
                
                // One flag per stage, in stage order, telling whether that tab and its switch item
                // are shown.
                var visivilityState = SetParametersFilter(stagesInformation);

                // Bar links are expected to line up one to one with the pages after the add and
                // remove loops above.
                var bars = barManager.Bars[0].LinksPersistInfo;

                // установка параметров закладок
                for (int idx = 0; idx < pageCollection.Count; idx++)
                {
                    var tabPage = pageCollection[idx];
                    ParamTabStages paramTabStages = stagesInformation[idx];

                    var barItemLink = bars[idx];

                    tabPage.Text = paramTabStages.caption;

                    // ImageIndex is -1 when there is no shared image list or when the stage's
                    // image name is not among its keys.
                    tabPage.ImageIndex = AppState.MainWindow.LargeImages != null
                        ? AppState.MainWindow.LargeImages.Images.Keys.IndexOf(paramTabStages.imageName)
                        : -1;

                    var item = barItemLink.Item as BarCheckItem;
                    barItemLink.Link.BeginGroup = true;
                    item.ImageIndex = tabPage.ImageIndex;
                    item.Caption = tabPage.Text;
                    // The click handler reads this index back to select the matching tab.
                    item.Tag = idx;
                    item.Visibility = visivilityState[idx] ? BarItemVisibility.Always : BarItemVisibility.Never;

                    StageTag stageTag = tabPage.Tag as StageTag;
                    // если вид закладки уже создан - обновляем его параметры
                    if (stageTag.StagesControl != null)
                    {
                        stageTag.StagesControl.DeviceId = CurrentPresetGuid; 
                        // An existing view is updated in place with the new stage and the device
                        // id.
                        stageTag.StagesControl.SetViewerParams(ashell, paramTabStages, viewType, horizontalView, isViewForceUpdate);
                    }
                    else
                    {
                        stageTag.Stage = paramTabStages;
                        // No view yet: the stage and position are kept so OnTabPageChanged can
                        // apply them when it builds the view.
                        stageTag.Position = viewType;
                    }
                }

                var unitState = visivilityState;
                // Covers both an empty stage list and a list where every stage was filtered out;
                // in either case all pages are hidden.
                if(unitState.Count() == 0 || !unitState.Any(b => b)) 
                {
                    // Page-change events are detached while pages are hidden, so hiding them does
                    // not trigger building a view.
                    tabElementStages.SelectedPageChanged -= OnTabPageChanged;

                    foreach (XtraTabPage tabitem in pageCollection)
                        tabitem.PageVisible = false;

                    tabElementStages.SelectedPageChanged += OnTabPageChanged;
                    barManager.Bars[0].Visible = false;
                    tabElementStages.LookAndFeel.Style = LookAndFeelStyle.Skin;
                    tabElementStages.LookAndFeel.UseDefaultLookAndFeel = true;
                }
                else
                {
                    // If the current tab is being hidden, selection moves to the first visible
                    // one; e.g. flags [false, true, true] with tab 0 selected move it to tab 1.
                    if(tabElementStages.SelectedTabPageIndex != -1 && tabElementStages.SelectedTabPageIndex < visivilityState.Length)
                        if (!visivilityState[tabElementStages.SelectedTabPageIndex])
                            tabElementStages.SelectedTabPageIndex = visivilityState.FirstIndex(b => b);

                    for (int idx = 0; idx < visivilityState.Length; idx++)
                    {
                        pageCollection[idx].PageVisible = visivilityState[idx];
                    }

                    // The switch bar appears only when there is more than one stage to choose
                    // between.
                    barManager.Bars[0].Visible = stagesInformation.Count > 1;
                    tabElementStages.LookAndFeel.Style = LookAndFeelStyle.Flat;
                    tabElementStages.LookAndFeel.UseDefaultLookAndFeel = false;
                }

                // Reselects the user's last tab if it still exists and is visible; an index past
                // the page count is reset to -1.
                if(_prevSelectedTabPageIndex > -1 ){
                    if (_prevSelectedTabPageIndex < pageCollection.Count){
                        if (pageCollection[_prevSelectedTabPageIndex].PageVisible){
                            tabElementStages.SelectedTabPageIndex = _prevSelectedTabPageIndex;
                        }
                    }else
                    {
                        _prevSelectedTabPageIndex = -1;
                    }
                }
                // Called after page visibility is final.
                UpdateSwitchViewModeVisiblity();

                // From here on, page changes are treated as user choices again.
                _isViewLoaded = true;
            }

            /// <summary>
            /// A stage with a filter other than Events, Parameters or NamesAndAlias is always
            /// visible; the other filters look up the stage's filter name in the matching list.
            /// </summary>
            private Boolean[] SetParametersFilter(List<ParamTabStages> stagesInformation)
            {
                Boolean[] visivilityState = new Boolean[stagesInformation.Count];

                for (int i = 0; i < stagesInformation.Count; i++)
                {
                    ParamTabStages param = stagesInformation[i];
                    switch(param.filter)
                    {
                        case AutoGRAPHShell.Modules.StagesViewer.ParametersFilter.Events:
                            visivilityState[i] = contains(param, _lstEventFieldName);
                            break;
                        case AutoGRAPHShell.Modules.StagesViewer.ParametersFilter.Parameters:
                            visivilityState[i] = contains(param, _lstParameterFieldName);
                            break;
                        case AutoGRAPHShell.Modules.StagesViewer.ParametersFilter.NamesAndAlias:
                            visivilityState[i] = contains(param, _lstParameterAlias);
                            break;
                        default:
                            visivilityState[i] = true;
                            break;
                    }
                }
                return visivilityState;
            }

            private static bool contains(ParamTabStages param, List<String> list)
            {
                // A mask filter matches if any list name fits the mask; otherwise the filter name
                // must equal a list entry exactly, with ordinal comparison.
                if(param.IsMask)
                {
                    var mask = new MaskFinder(param.filterName);
                    
                    return list.Any(name => mask.FindMask(name));
                }else
                {
                    return list.Contains(param.filterName);
                }
            }

            /// <summary>
            /// All switch items share group index 1, so checking one unchecks the others and they
            /// behave as a single choice.
            /// </summary>
            private BarCheckItem AddSwitchViewMode()
            {
                BarCheckItem switchViewMode = new BarCheckItem(barManager);
                barManager.Bars[0].AddItem(switchViewMode);
                switchViewMode.GroupIndex = 1;
                switchViewMode.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                switchViewMode.ItemClick += switchViewModeItem_ItemClick;

                return switchViewMode;
            }

            /// <summary>
            /// Removes the item behind the bar's first link and detaches its click handler; does
            /// nothing if the bar has no links.
            /// </summary>
            private void RemoveSwitchViewMode()
            {
                var info = barManager.Bars[0].LinksPersistInfo;
                if (info.Count <= 0)
                    return;
                var i = info[0].Item as BarCheckItem;
                i.ItemClick -= switchViewModeItem_ItemClick;

                barManager.Items.Remove(i);
            }
            /// <summary>
            /// Rebuilds the tabs from saved settings, then restores the selected tab and the editor
            /// form's geometry.
            /// </summary>
            private void OnApplySettingsHandler(object sender, ControlSettingsEventArgs e)
            {
                ViewSettings viewSettings = e.SettingsObject as ViewSettings;
                if (viewSettings == null)
                    return;

                // When the settings hold no tab array, the current tabs are kept and only
                // selection and form geometry are applied.
                if (viewSettings.arrayItemViewSettings != null)
                {
                    // One switch item is removed for each existing page before the pages are
                    // cleared, so no items are left without a page.
                    foreach (XtraTabPage page in tabElementStages.TabPages)
                        RemoveSwitchViewMode();
                    tabElementStages.TabPages.Clear();
                    var arrayItemViewSettings = viewSettings.arrayItemViewSettings;
                    if (arrayItemViewSettings.Length > 1)
                    {
                        barManager.Bars[0].Visible = true;
                        tabElementStages.LookAndFeel.Style = LookAndFeelStyle.Skin;
                        tabElementStages.LookAndFeel.UseDefaultLookAndFeel = true;
                    }else
                    {
                        barManager.Bars[0].Visible = false;
                        tabElementStages.LookAndFeel.Style = LookAndFeelStyle.Flat;
                        tabElementStages.LookAndFeel.UseDefaultLookAndFeel = false;
                    }
                    for (int tabCounter = 0; tabCounter < arrayItemViewSettings.Length; tabCounter++)
                    {
                        XtraTabPage tabPage = new XtraTabPage();
                        // Restored tabs carry their saved settings and have no view until they are
                        // first selected.
                        StagesViewerPanel.StageTag stageTag = new StagesViewerPanel.StageTag(arrayItemViewSettings[tabCounter]);
                        tabPage.Tag = stageTag;
                        tabPage.ImageIndex = arrayItemViewSettings[tabCounter].imageIndex;
                        var item = AddSwitchViewMode();
                        // The index links the switch item to this tab for the click handler.
                        item.Tag = tabCounter;
                        item.Caption = arrayItemViewSettings[tabCounter].stagesName;
                        item.ImageIndex = tabPage.ImageIndex;

                        tabPage.Text = arrayItemViewSettings[tabCounter].stagesName;
                        this.tabElementStages.TabPages.Add(tabPage);
                    }
                }
                // Setting this may raise the page-change event and build the selected tab's view
                // at once.
                tabElementStages.SelectedTabPageIndex = viewSettings.selectedTabPageIndex;
                if (columnsEditForm == null)
                {
                    columnsEditForm = new ColumnsEditForm() { baseShellProvider = e.ShellProvider };
                    e.ShellProvider.TranslateForm(columnsEditForm);
                    columnsEditForm.Owner = (Form)AppState.MainWindow;
                }
                // A saved width of zero means no geometry was stored, so the form keeps its
                // current position and size.
                if (viewSettings.columnsEditFormWidth != 0)
                {
                    columnsEditForm.Left = viewSettings.columnsEditFormLeft;
                    columnsEditForm.Width = viewSettings.columnsEditFormWidth;
                    columnsEditForm.Height = viewSettings.columnsEditFormHeight;
                    columnsEditForm.Top = viewSettings.columnsEditFormTop;

                    // The Tag marks that saved geometry was applied to the form.
                    columnsEditForm.Tag = true;
                }
                // Moves the form's location into the bounds of the screen that shows this panel,
                // so a stored position cannot leave it off screen.
                columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

                UpdateSwitchViewModeVisiblity();
            }

            /// <summary>
            /// Обработчик на запрос интерфейса на сохранения настроек
            /// </summary>
            /// <param name="sender">Отправитель</param>
            /// <param name="e">Параметры события</param>
            private void OnGetSettingsHandler(object sender, ControlSettingsEventArgs e)
            {
                // The owner link to the main window is cleared on both exit paths.
                ViewSettings viewSettings = e.SettingsObject as ViewSettings;
                if (viewSettings == null)
                {
                    columnsEditForm.Owner = null;
                    return;
                }

                XtraTabPageCollection pageCollection = tabElementStages.TabPages;
                // The array is rebuilt from scratch, one entry per page, in page order.
                var arrayItemViewSettings = viewSettings.arrayItemViewSettings = new ItemViewSettings[pageCollection.Count];

                for (int tabCounter = 0; tabCounter < pageCollection.Count; tabCounter++)
                {
                    StagesViewerPanel.StageTag stageTag =
                        pageCollection[tabCounter].Tag as StagesViewerPanel.StageTag;
                    // A built view writes its current state; an unopened tab gets a copy of the
                    // settings it was loaded with, so its saved state is kept.
                    if (stageTag.StagesControl != null)
                    {
                        arrayItemViewSettings[tabCounter] = new ItemViewSettings();
                        stageTag.StagesControl.SaveViewSettings(arrayItemViewSettings[tabCounter]);
                    }
                    else
                        arrayItemViewSettings[tabCounter] = new ItemViewSettings(stageTag.ItemSettings);

                    // Tab caption and image index are stored with each entry so
                    // OnApplySettingsHandler can rebuild the page and its switch item.
                    arrayItemViewSettings[tabCounter].stagesName = pageCollection[tabCounter].Text;
                    arrayItemViewSettings[tabCounter].imageIndex = pageCollection[tabCounter].ImageIndex;
                }
                viewSettings.selectedTabPageIndex = tabElementStages.SelectedTabPageIndex;

                // Editor geometry is stored so OnApplySettingsHandler can restore it; a width of
                // zero there means nothing stored.
                viewSettings.columnsEditFormTop = columnsEditForm.Top;
                viewSettings.columnsEditFormLeft = columnsEditForm.Left;
                viewSettings.columnsEditFormWidth = columnsEditForm.Width;
                viewSettings.columnsEditFormHeight = columnsEditForm.Height;

                columnsEditForm.Owner = null;
            }

            #region constructTabPageHandler

                /// <summary>
                /// Создание вида вкладки
                /// </summary>
                /// <param name="tabPage">Вкладка</param>
                /// <returns></returns>
                private StagesViewerControl constructTabPageHandler(StagesViewerPanel.StageTag tabPage)
                {
                    StagesViewerControl stagesViewerControl = new StagesViewerControl() { Shell = Shell };
                    Shell.TranslateForm(stagesViewerControl);
                    stagesViewerControl.Dock = DockStyle.Fill;

                    // Tags from older paths may lack settings; empty settings are used so
                    // LoadViewSettings always gets an object.
                    if (tabPage.ItemSettings == null)
                        tabPage.ItemSettings = new ItemViewSettings();
                    // The editor form is created here if settings were never applied before the
                    // first tab was opened.
                    if (columnsEditForm == null)
                    {
                        columnsEditForm = new ColumnsEditForm { baseShellProvider = Shell };
                        Shell.TranslateForm(columnsEditForm);
                        columnsEditForm.Owner = (Form)AppState.MainWindow;
                    }

                    stagesViewerControl.DeviceId = CurrentPresetGuid;

                    // Every view receives the same editor form, band cache and preset list
                    // objects.
                    stagesViewerControl.ColumnsEditor = columnsEditForm;
                    stagesViewerControl.BandInfoCache = FixedBandInfos;
                    stagesViewerControl.Presets = Presets;

                    // Saved settings are loaded before the editor form is refreshed and before the
                    // tag records the view.
                    stagesViewerControl.LoadViewSettings(tabPage.ItemSettings);
                    stagesViewerControl.RefreshEditForm();
                    tabPage.StagesControl = stagesViewerControl;
                    return stagesViewerControl;
                }
                #endregion

            #endregion

            /// <summary>
            /// Обработчик на конец загрузки формы
            /// </summary>
            /// <param name="sender">Отправитель</param>
            /// <param name="e">Параметры события</param>
            private void OnLoadViewHandler(object sender, EventArgs e)
            {
                // Both the tab control and the bar use the main window's large image list, so the
                // image indexes set in RebuildTabs and OnApplySettingsHandler refer to it.
                if (AppState.MainWindow.LargeImages != null)
                {
                    this.tabElementStages.Images = AppState.MainWindow.LargeImages;
                    this.barManager.Images = AppState.MainWindow.LargeImages;
                }
                // Unsubscribes itself, so the image lists are assigned only on the first load.
                this.Load -= OnLoadViewHandler;
            }

        #endregion

        #region Обработчики событий

            /// <summary>
            /// Заполнение списков имён параметров, событий и псевдонимов
            /// </summary>
            /// <param name="ashell">Оболочка</param>
            private void PresetHead_ChangedHandler(AGInterfaces.IAutoGRAPHShell ashell)
            {
                // The lists are cleared first, so a null result from the shell leaves all three
                // empty and every filtered tab hidden.
                _lstParameterFieldName.Clear();
                _lstEventFieldName.Clear();
                _lstParameterAlias.Clear();
                var paramInfos = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)ashell.Viewer).GetDevPrmsGroupInfoArray(AGInterfaces.DevPrmsType.Machine, ImagesSize.Large);
                if (paramInfos == null)
                    return;
                foreach (var info in paramInfos)
                {
                    // An entry that is not a DevPrmInfo is treated as a group: its name counts as
                    // an event, and its child parameters with statuses count as parameters.
                    if (!(info is DevPrmInfo))
                    {
                        _lstEventFieldName.Add(info.name);

                        foreach (var state in info.devPrmInfoArray.Where(i => i.hasStatuses))
                        {
                            _lstParameterFieldName.Add(state.name);
                            // Blank aliases are skipped, so the alias filter never matches an
                            // empty name.
                            if (!string.IsNullOrWhiteSpace(state.alias))
                                _lstParameterAlias.Add(state.alias);
                        }
                        continue;
                    }
                    var devPrmInfo = (DevPrmInfo)info;
                    // Parameters without statuses appear in none of the lists.
                    if (!devPrmInfo.hasStatuses)
                        continue;
                    _lstParameterFieldName.Add(info.name);

                    if (!string.IsNullOrWhiteSpace(devPrmInfo.alias))
                        _lstParameterAlias.Add(devPrmInfo.alias);
                }
            }

            /// <summary>
            /// Обработчик на изменение вкладки
            /// </summary>
            /// <param name="sender">Отправитель</param>
            /// <param name="e">Параметры события</param>
            private void switchViewModeItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                // The Tag is expected to hold a boxed int page index, set when the item was linked
                // to a tab.
                int index = (int)(((BarCheckItem)e.Item).Tag);
                this.tabElementStages.SelectedTabPageIndex = index;
            }

            private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
            {
                if (e.PrevPage != null)
                {
                    // очищаем события панели viewer
                    StagesViewerControl prevStagesViewerControl = e.PrevPage.Controls.OfType<StagesViewerControl>().FirstOrDefault();
                    prevStagesViewerControl?.ClearEditFormEvents();
                }

                XtraTabPage positionedTabPage = e.Page;
                if (positionedTabPage == null)
                    return;

                // Selection changes made inside RebuildTabs are not remembered.
                if (_isViewLoaded)
                {
                    _prevSelectedTabPageIndex = tabElementStages.TabPages.IndexOf(positionedTabPage);
                }

                StageTag tabPage = positionedTabPage.Tag as StageTag;
                StagesViewerControl control;
                // First selection builds the view; later selections reuse it.
                if (tabPage.StagesControl == null)
                    control = constructTabPageHandler(tabPage);
                else
                {
                    control = tabPage.StagesControl;
                    control.ClearEditFormEvents();
                    control.RefreshEditForm();
                    
                    // With a null stage, the existing view is refreshed with forced update and
                    // horizontal orientation, keeping its stored position.
                    control.SetViewerParams(Shell, null, tabPage.Position, true, true);
                    return;
                }
                // A restored tab has no stage yet, so its view is only loaded from its saved
                // settings.
                if (tabPage.Stage != null)
                {
                    control.SetViewerParams(Shell, tabPage.Stage, tabPage.Position, true, true);
                }
                // The view is only added to the page on first selection, which is why
                // GetTabControls depends on the tag rather than the page's controls.
                positionedTabPage.Controls.Add(control);
            }

        #endregion

        #region Компоненты

            /// <summary>
            /// Disposes the component container (image collection and bar manager) before the base
            /// control.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                    components.Dispose();
                base.Dispose(disposing);
            }

            /// <summary>
            /// Builds the tab control and bar, and subscribes OnGetSettingsHandler to
            /// SetControlSettings, OnApplySettingsHandler to GetControlSettings and
            /// OnLoadViewHandler to Load.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerPanel));
                this.tabElementStages = new DevExpress.XtraTab.XtraTabControl();
                this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
                this.barManager = new DevExpress.XtraBars.BarManager(this.components);
                this.barTabs = new DevExpress.XtraBars.Bar();
                this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
                ((System.ComponentModel.ISupportInitialize)(this.tabElementStages)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
                this.SuspendLayout();
                // 
                // tabElementStages
                // 
                this.tabElementStages.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.tabElementStages.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabElementStages.Location = new System.Drawing.Point(0, 29);
                this.tabElementStages.Name = StringDecoder.DecodeString("", 60389);
                this.tabElementStages.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                this.tabElementStages.Size = new System.Drawing.Size(600, 135);
                this.tabElementStages.TabIndex = 0;
                this.tabElementStages.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
                // 
                // imageCollection
                // 
                this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringDecoder.DecodeString("", 59605))));
                // 
                // barManager
                // 
                this.barManager.AllowShowToolbarsPopup = false;
                this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                    this.barTabs});
                this.barManager.DockControls.Add(this.barDockControlTop);
                this.barManager.DockControls.Add(this.barDockControlBottom);
                this.barManager.DockControls.Add(this.barDockControlLeft);
                this.barManager.DockControls.Add(this.barDockControlRight);
                this.barManager.Form = this;
                this.barManager.MaxItemId = 1;
                // 
                // barTabs
                // 
                this.barTabs.BarName = StringDecoder.DecodeString("", 57949);
                this.barTabs.DockCol = 0;
                this.barTabs.DockRow = 0;
                this.barTabs.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
                this.barTabs.OptionsBar.AllowQuickCustomization = false;
                this.barTabs.OptionsBar.DrawDragBorder = false;
                this.barTabs.OptionsBar.MultiLine = true;
                this.barTabs.OptionsBar.UseWholeRow = true;
                this.barTabs.Text = StringDecoder.DecodeString("", 57949);
                // 
                // barDockControlTop
                // 
                this.barDockControlTop.CausesValidation = false;
                this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
                this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
                this.barDockControlTop.Size = new System.Drawing.Size(600, 29);
                // 
                // barDockControlBottom
                // 
                this.barDockControlBottom.CausesValidation = false;
                this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.barDockControlBottom.Location = new System.Drawing.Point(0, 164);
                this.barDockControlBottom.Size = new System.Drawing.Size(600, 0);
                // 
                // barDockControlLeft
                // 
                this.barDockControlLeft.CausesValidation = false;
                this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
                this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
                this.barDockControlLeft.Size = new System.Drawing.Size(0, 135);
                // 
                // barDockControlRight
                // 
                this.barDockControlRight.CausesValidation = false;
                this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
                this.barDockControlRight.Location = new System.Drawing.Point(600, 29);
                this.barDockControlRight.Size = new System.Drawing.Size(0, 135);
                // 
                // StagesViewerPanel
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.tabElementStages);
                this.Controls.Add(this.barDockControlLeft);
                this.Controls.Add(this.barDockControlRight);
                this.Controls.Add(this.barDockControlBottom);
                this.Controls.Add(this.barDockControlTop);
                this.Name = StringDecoder.DecodeString("", 61792);
                this.Size = new System.Drawing.Size(600, 164);
                this.Text = StringDecoder.DecodeString("", 60266);
                this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetSettingsHandler);
                this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnApplySettingsHandler);
                this.Load += new System.EventHandler(this.OnLoadViewHandler);
                ((System.ComponentModel.ISupportInitialize)(this.tabElementStages)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
                this.ResumeLayout(false);
            }

        #endregion
    }
}
