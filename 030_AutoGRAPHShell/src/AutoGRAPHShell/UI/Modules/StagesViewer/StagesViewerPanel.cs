/*
 * Shows the stages of a device as one tab per stage group, each tab hosting a StagesViewerControl
 * that is created only when its tab is first selected. Tab headers are hidden, so a toolbar of
 * check buttons, kept equal in count to the pages, switches between tabs. LoadStages resizes the
 * pages and buttons to the stage list and hides stages that fail the filter lists built from the
 * shell's device parameter groups. It then either reinitializes an existing control or parks the
 * stage data in the tab's TabContext for the selection handler to apply later. The settings events
 * save and restore per-tab view state and the bounds of the one column edit form shared by all
 * tabs.
 */
#pragma warning disable BC42353
using AutoGRAPHShell.UI.Modules.SettingsLogger;
using AutoGRAPHShell.UI.Controls;

/// <summary>
/// Стадии на устройстве.
/// </summary>
namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.Modules.StagesViewer;
    using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
    using AutoGRAPHShell.UI.Modules.TripsSelector;
    using AGInterfaces;
    using AGInterfaces.UI;
    using AGInterfaces.UI.Extenders;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraTab;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Стадии на устройстве.
    /// </summary>
    public partial class StagesViewerPanel : ModuleControl
    {
        #region Private properties and fields

        /// <summary>
        /// Список параметров с положительной реакцией на устройстве.
        /// </summary>
        private readonly List<string> _stageReactionFilterList = new List<string>();

        /// <summary>
        /// Список параметров для отображения.
        /// </summary>
        private readonly List<string> _stageNameFilterList = new List<string>();

        /// <summary>
        /// Список параметров для отображения.
        /// </summary>
        private readonly List<string> _stageAliasNameFilterList = new List<string>();

        /// <summary>
        /// Флаг, характеризующий состояние загружки конфигурации.
        /// </summary>
        private bool _isConfigurationLoading = false;

        /// <summary>
        /// Индекс вкладки, которая будет отображена после загрузки вкладок (во время перезагрузки вкладок).
        /// </summary>
        private int _resetTabPageIndex = -1;

        /// <summary>
        /// Список предустановок.
        /// </summary>
        private List<PresetItem> presetItems;

        /// <summary>
        /// InitializeComponent builds the tab control and toolbar and wires the tab-change,
        /// settings and Load handlers, so those run only after construction.
        /// </summary>
        public StagesViewerPanel()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Used by CreateStageControl and the tab-change handler, which call TranslateForm on it,
        /// so it must be assigned before any tab is shown.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell shell;
        /// <summary>
        /// Last shot id passed to LoadStages; a different id forces a full update, and the value is
        /// copied into each control's ActiveDeviceId.
        /// </summary>
        internal Guid currentId;
        /// <summary>
        /// Handed by reference to every new stage control as BandInfoCache, so all tabs share one
        /// cache.
        /// </summary>
        internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> bandInfoByGuid;
        /// <summary>
        /// One edit form shared by all stage controls; created lazily by OnGetControlSettings or
        /// CreateStageControl, whichever runs first, and its bounds are saved with the settings.
        /// </summary>
        internal ColumnsEditForm columnsEditForm;

        /// <summary>
        /// Список предустановок.
        /// </summary>
        internal List<PresetItem> PresetItems
        {
            get { return this.presetItems; }
            set { this.presetItems = value; }
        }

        /// <summary>
        /// Освобождает подписки элементов стадий на всех вкладках.
        /// </summary>
        internal void DisposeStageControls()
        {
            // Pages get a TabContext tag from LoadStages or OnGetControlSettings; tabs never shown
            // have no control and are skipped.
            foreach (XtraTabPage page in this.xtraTabControl.TabPages)
            {
                var control = page.Tag as TabContext;
                if (control.stageControl != null)
                    control.stageControl.DisposeCurrentSubscription();
            }
        }

        /// <summary>
        /// Возвращает состояния вкладок.
        /// </summary>
        private IEnumerable<TabContext> GetTabContexts()
        {
            // Pages whose Tag is not a TabContext are dropped by WhereNotNull.
            return this.xtraTabControl.TabPages.Cast<XtraTabPage>().Select(page => page.Tag as TabContext).WhereNotNull();
        }

        /// <summary>
        /// Возвращает созданные элементы стадий.
        /// </summary>
        private IEnumerable<StagesViewerControl> GetCorrectControls()
        {
            // Yields only controls already created, that is, for tabs that have been selected at
            // least once.
            return this.GetTabContexts().Select(context => context.stageControl).WhereNotNull();
        }

        /// <summary>
        /// Останавливает таймеры обновления элементов стадий.
        /// </summary>
        internal void RefreshAllStages()
        {
            // Disposes the refresh timer of each created control; tabs not yet shown have no
            // control and are untouched.
            foreach (StagesViewerControl item in this.GetCorrectControls())
                item.DisposeRefreshTimer();
        }

        /// <summary>
        /// Выбирает стадию на указанное время.
        /// </summary>
        /// <param name="deviceId"> Идентификатор устройства. </param>
        /// <param name="tripDateTime"> Дата и время. </param>
        /// <param name="immediately"> Выполнить немедленно. </param>
        internal void SetStageTimeRange(int deviceId, DateTime tripDateTime, bool immediately)
        {
            // Only created controls receive the time; a tab shown later does not get it from this
            // call.
            foreach (StagesViewerControl item in this.GetCorrectControls())
                item.SelectStageAtTime(deviceId, tripDateTime, immediately);
        }

        /// <summary>
        /// Инициализирует панель визуализации стадий.
        /// </summary>
        /// <param name="shellProvider"> Фреймворк. </param>
        internal void AssignShell(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // Reaches only existing controls; controls created later get this.shell in
            // CreateStageControl instead.
            foreach (var item in this.GetCorrectControls())
                item.AssignShell(shellProvider);
        }

        /// <summary>
        /// Удаляет отсутствующие элементы в первом элементе стадий.
        /// </summary>
        internal void ActivateFirstStage()
        {
            // Takes the first created control in page order, which is not tab 0 when that tab has
            // never been shown.
            StagesViewerControl item = this.GetCorrectControls().FirstOrDefault();
            if (item != null)
                item.RemoveMissingElements();
        }

        /// <summary>
        /// Устанавливает данные для панели визуализации стадий.
        /// </summary>
        /// <param name="shellProvider"> Фреймворк. </param>
        /// <param name="stages"> Список стадий. </param>
        internal void LoadStages(
            AGInterfaces.IAutoGRAPHShell shellProvider,
            List<ParamTabStages> stages,
            PositionType stagePosition,
            bool showOutliers,
            Guid shotId,
            bool updateAfterClick)
        {
            // A new shot id overrides the caller and forces a full update of every control.
            if (this.currentId != shotId)
                updateAfterClick = true;
            this.currentId = shotId;

            // Adding, removing and selecting pages below raises SelectedPageChanged; the flag
            // stops that handler from recording these as user choices in _resetTabPageIndex.
            this._isConfigurationLoading = true;

            // Trailing pages go first: with 5 pages and 3 stages, index 3 is removed twice. One
            // button goes with each page so buttons and pages stay equal in number; which button
            // is removed does not matter because the loop below rewrites every button by position.
            while (this.xtraTabControl.TabPages.Count > stages.Count)
            {
                this.xtraTabControl.TabPages.RemoveAt(stages.Count);
                this.RemoveTabStripButtonItem();
            }

            while (this.xtraTabControl.TabPages.Count < stages.Count)
            {
                // A new page gets default view settings only; its viewer control is created on
                // first selection.
                var page = new XtraTabPage();

                var settings = new TabContext(new ItemViewSettings());
                page.Tag = settings;
                this.xtraTabControl.TabPages.Add(page);

                this.AddTabStripButtonItem();
            }

            // Filter lists must be rebuilt from the shell before visibility is computed.
            this.UpdateOverallFileds(shellProvider);

            bool[] isVisibleArray = this.UpdateMenuBar(stages);

            // Links are indexed in step with pages, which relies on the equal counts kept above.
            var links = this.bar.LinksPersistInfo;
            for (int i = 0; i < this.xtraTabControl.TabPages.Count; i++)
            {
                XtraTabPage tab = this.xtraTabControl.TabPages[i];
                var volatation = stages[i];
                LinkPersistInfo link = links[i];
                tab.Text = volatation.caption;
                // Looks up the image by name in the shared stage image collection; -1 when the
                // collection is absent or the name is not found.
                tab.ImageIndex = AppStartup.ImageResources.StageImages?.Images.Keys.IndexOf(volatation.imageName) ?? -1;

                BarCheckItem barCheckItem = link.Item as BarCheckItem;
                link.Link.BeginGroup = true;
                barCheckItem.Caption = tab.Text;
                barCheckItem.ImageIndex = tab.ImageIndex;
                // BarItemClick reads this index back to select the matching page.
                barCheckItem.Tag = i;

                // Filtered-out stages lose their button as well as their page.
                barCheckItem.Visibility = isVisibleArray[i] ? BarItemVisibility.Always : BarItemVisibility.Never;

                var settings = tab.Tag as TabContext;
                // An existing control is reinitialized at once; otherwise the stage data and
                // position are stored for the selection handler, which later passes true for both
                // the outliers and update flags.
                if (settings.stageControl != null)
                {
                    settings.stageControl.ActiveDeviceId = this.currentId;
                    settings.stageControl.Initialize(shellProvider, volatation, stagePosition, showOutliers, updateAfterClick);
                }
                else
                {
                    settings.paramTabStages = volatation;
                    settings.positionType = stagePosition;
                }
            }

            // With no visible stage, every page is hidden with the handler detached so the hiding
            // cannot create controls, and the toolbar is hidden.
            if (isVisibleArray.Count(x => x) == 0)
            {
                this.xtraTabControl.SelectedPageChanged -= this.XtraTabControlSelectedPageChanged;

                foreach (XtraTabPage page in this.xtraTabControl.TabPages)
                    page.PageVisible = false;

                this.xtraTabControl.SelectedPageChanged += this.XtraTabControlSelectedPageChanged;
                this.xtraTabControl.LookAndFeel.Style = LookAndFeelStyle.Skin;
                this.bar.Visible = false;
                this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = true;
            }
            else
            {
                // If the selected page is about to be hidden, selection moves to the first visible
                // stage; at least one exists in this branch.
                if (this.xtraTabControl.SelectedTabPageIndex != -1 && this.xtraTabControl.SelectedTabPageIndex < isVisibleArray.Length)
                {
                    if (!isVisibleArray[this.xtraTabControl.SelectedTabPageIndex])
                        this.xtraTabControl.SelectedTabPageIndex = isVisibleArray.FirstIndex(i => i);
                }

                for (int i = 0; i < isVisibleArray.Length; i++)
                    this.xtraTabControl.TabPages[i].PageVisible = isVisibleArray[i];

                // With a single stage the toolbar is hidden and its only page shows without
                // headers, since ShowTabHeader is off.
                this.bar.Visible = stages.Count > 1;
                this.xtraTabControl.LookAndFeel.Style = LookAndFeelStyle.Flat;
                this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            }

            // Restores the tab the user last picked, as recorded outside loading; an index beyond
            // the new page count is discarded, and a hidden page is left unselected.
            if (this._resetTabPageIndex > -1)
            {
                if (this._resetTabPageIndex >= this.xtraTabControl.TabPages.Count)
                    this._resetTabPageIndex = -1;
                else
                {
                    if (this.xtraTabControl.TabPages[this._resetTabPageIndex].PageVisible)
                    {
                        this.xtraTabControl.SelectedTabPageIndex = this._resetTabPageIndex;
                    }
                }
            }
            this.RefreshUI();

            // From here on, selection changes count as user choices again.
            this._isConfigurationLoading = false;
        }

        /// <summary>
        /// Применяет изменения фильтра.
        /// </summary>
        /// <param name="stages"> Список стадий. </param>
        /// <returns> Флаги видимости стадий. </returns>
        private bool[] UpdateMenuBar(List<ParamTabStages> stages)
        {
            bool[] isVisibleArray = new bool[stages.Count];

            for (int i = 0; i < stages.Count; i++)
            {
                var volatation = stages[i];
                // The filter kind picks which list to search; a stage with any other filter kind
                // is always visible. Example: FilterReaction with filterName X is visible only
                // when a device parameter named X has statuses.
                switch (volatation.filter)
                {
                    case ParametersFilter.FilterStageName:
                        isVisibleArray[i] = CheckName(volatation, this._stageNameFilterList);
                        break;
                    case ParametersFilter.FilterAliasName:
                        isVisibleArray[i] = CheckName(volatation, this._stageAliasNameFilterList);
                        break;
                    case ParametersFilter.FilterReaction:
                        isVisibleArray[i] = CheckName(volatation, this._stageReactionFilterList);
                        break;
                    default:
                        isVisibleArray[i] = true;
                        break;
                }
            }

            return isVisibleArray;
        }

        /// <summary>
        /// Проверяет наличие имени в списках параметров.
        /// </summary>
        /// <param name="stageInfo"> Информация о стадии. </param>
        /// <param name="params"> Список параметров. </param>
        /// <returns> Флаг, указывающий на наличие имени. </returns>
        private static bool CheckName(ParamTabStages stageInfo, List<string> @params)
        {
            // A mask is tested against every entry and matches if any entry fits; otherwise the
            // name must be present exactly. An empty list always yields false.
            if (stageInfo.IsMask)
            {
                MaskFinder finder = new MaskFinder(stageInfo.filterName);
                return @params.Any(x => finder.FindMask(x));
            }
            else
                return @params.Contains(stageInfo.filterName);
        }

        /// <summary>
        /// Добавляет кнопку в панели меню.
        /// </summary>
        private BarCheckItem AddTabStripButtonItem()
        {
            // Buttons draw both caption and image, matching the tab's caption and icon set in
            // LoadStages.
            BarCheckItem barCheckItem = new BarCheckItem(this.barManager)
            {
                PaintStyle = BarItemPaintStyle.CaptionGlyph
            };
            // Adding to the bar creates the link that LoadStages reaches through LinksPersistInfo
            // by page index.
            this.bar.AddItem(barCheckItem);
            barCheckItem.ItemClick += this.BarItemClick;
            // All buttons share group 1, so they act as one check group and at most one is
            // checked.
            barCheckItem.GroupIndex = 1;
            return barCheckItem;
        }

        /// <summary>
        /// Удаляет кнопку из панели меню.
        /// </summary>
        private void RemoveTabStripButtonItem()
        {
            // Does nothing when the bar has no links; otherwise removes the item behind the first
            // link.
            LinksInfo links = this.bar.LinksPersistInfo;
            if (links.Count > 0)
            {
                BarCheckItem checkItem = links[0].Item as BarCheckItem;
                checkItem.ItemClick -= this.BarItemClick;
                this.barManager.Items.Remove(checkItem);
            }
        }

        /// <summary>
        /// Сохраняет конфигурацию.
        /// </summary>
        /// <param name="sender"> Объект события. </param>
        /// <param name="e"> Данные события. </param>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Stores one entry per page in page order: created controls report their live state
            // through ReadViewSettings, untouched tabs copy their stored settings. Caption and
            // image index are kept so OnGetControlSettings can rebuild the pages before any stages
            // load.
            var settings = e.SettingsObject as ViewSettings;
            if (settings != null)
            {
                // Сохраняем состояние вкладок.
                settings.arrayItemViewSettings = new ItemViewSettings[this.xtraTabControl.TabPages.Count];
                for (int i = 0; i < this.xtraTabControl.TabPages.Count; i++)
                {
                    var page = this.xtraTabControl.TabPages[i];
                    var control = page.Tag as TabContext;
                    ItemViewSettings item;
                    if (control.stageControl != null)
                    {
                        item = new ItemViewSettings();
                        control.stageControl.ReadViewSettings(item);
                    }
                    else
                    {
                        item = new ItemViewSettings(control.viewSettings);
                    }
                    item.stagesName = page.Text;
                    item.imageIndex = page.ImageIndex;

                    settings.arrayItemViewSettings[i] = item;
                }

                settings.selectedTabPageIndex = this.xtraTabControl.SelectedTabPageIndex;

                // Bounds of the shared edit form are saved so the next load can place it where it
                // was.
                settings.columnsEditFormTop = this.columnsEditForm.Top;
                settings.columnsEditFormLeft = this.columnsEditForm.Left;
                settings.columnsEditFormWidth = this.columnsEditForm.Width;
                settings.columnsEditFormHeight = this.columnsEditForm.Height;
            }
            // The owner is cleared after saving, even when the settings object is not a
            // ViewSettings.
            this.columnsEditForm.Owner = null;
        }

        /// <summary>
        /// Загружает конфигурацию.
        /// </summary>
        /// <param name="sender"> Объект события. </param>
        /// <param name="e"> Данные события. </param>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null)
                return;

            // Восстанавливаем состояние вкладок.
            ItemViewSettings[] viewSettings = settings.arrayItemViewSettings;
            // Existing pages and buttons are discarded and rebuilt from the saved array; without a
            // saved array the current pages stay.
            if (viewSettings != null)
            {
                // One button is removed per existing page, keeping the button count equal to the
                // page count.
                foreach (XtraTabPage page in this.xtraTabControl.TabPages)
                    this.RemoveTabStripButtonItem();
                this.xtraTabControl.TabPages.Clear();

                // The toolbar is shown only when more than one tab is restored.
                if (viewSettings.Length > 1)
                {
                    this.bar.Visible = true;
                    
                    this.xtraTabControl.LookAndFeel.Style = LookAndFeelStyle.Skin;
                    this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = true;
                }
                else
                {
                    this.bar.Visible = false;
                    this.xtraTabControl.LookAndFeel.Style = LookAndFeelStyle.Flat;
                    this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
                }

                for (int i = 0; i < viewSettings.Length; i++)
                {
                    var page = new XtraTabPage();

                    var item = viewSettings[i];
                    page.Text = item.stagesName;
                    page.ImageIndex = item.imageIndex;
                    // The saved settings wait in the TabContext and are applied when the tab's
                    // control is created.
                    var pageSettings = new TabContext(item);
                    page.Tag = pageSettings;
                    BarCheckItem barCheckItem = this.AddTabStripButtonItem();
                    barCheckItem.Tag = i;
                    barCheckItem.Caption = item.stagesName;
                    barCheckItem.ImageIndex = page.ImageIndex;

                    this.xtraTabControl.TabPages.Add(page);
                }
            }

            // Restores the saved selection after all pages exist.
            this.xtraTabControl.SelectedTabPageIndex = settings.selectedTabPageIndex;

            // Created here if no tab has created it yet; CreateStageControl then reuses this
            // instance.
            if (this.columnsEditForm == null)
            {
                this.columnsEditForm = new ColumnsEditForm { baseShellProvider = e.ShellProvider };
                e.ShellProvider.TranslateForm(this.columnsEditForm);
                this.columnsEditForm.Owner = AppStartup.MainWindow;
            }

            // A zero width is taken as having no saved bounds, so the form keeps its default
            // placement; Tag set to true marks bounds as restored.
            if (settings.columnsEditFormWidth != 0)
            {
                this.columnsEditForm.Left = settings.columnsEditFormLeft;
                this.columnsEditForm.Top = settings.columnsEditFormTop;
                this.columnsEditForm.Width = settings.columnsEditFormWidth;
                this.columnsEditForm.Height = settings.columnsEditFormHeight;
                this.columnsEditForm.Tag = true;
            }

            // Moves the form's location, if needed, to fit the screen that holds this panel.
            this.columnsEditForm.Bounds = this.columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            this.RefreshUI();
        }

        /// <summary>
        /// Действие для кнопки вкладки.
        /// </summary>
        /// <param name="sender"> Объект события. </param>
        /// <param name="e"> Данные события. </param>
        private void BarItemClick(object sender, ItemClickEventArgs e)
        {
            // The tag is the page index set in LoadStages or OnGetControlSettings; selecting the
            // page runs the selection handler, which creates the control on first show.
            int tabPageIndex = (int)((e.Item as BarCheckItem).Tag);
            xtraTabControl.SelectedTabPageIndex = tabPageIndex;
        }

        /// <summary>
        /// Закрывает окно для редактирования фильтра столбцов.
        /// </summary>
        public void HideEditForm()
        {
            // Acts on the shared form, so it closes the edit window for every tab.
            this.columnsEditForm.Close();
        }
        #endregion

        #region Event processors

        /// <summary>
        /// Обрабатывает событие смены вкладки.
        /// </summary>
        /// <param name="sender"> Объект события. </param>
        /// <param name="e"> Данные события. </param>
        private void XtraTabControlSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The control of the tab being left drops its subscriptions to the shared edit form,
            // so only the active tab's control responds to it.
            if (e.PrevPage != null)
            {
                StagesViewerControl control = e.PrevPage.Controls.OfType<StagesViewerControl>().FirstOrDefault();
                if (control != null)
                {
                    control.ClearEditFormEvents();
                }
            }

            if (e.Page == null)
                return;

            // Only user-driven changes are remembered, for LoadStages to restore after a reload.
            if (!this._isConfigurationLoading)
            {
                this._resetTabPageIndex = this.xtraTabControl.TabPages.IndexOf(e.Page);
            }

            var settings = e.Page.Tag as TabContext;
            StagesViewerControl viewerControl;
            // On first show the control is created and, if LoadStages already parked stage data,
            // initialized with it. On later shows the existing control is rebound to the shared
            // edit form and reinitialized with null stages, keeping the data it already holds.
            if (settings.stageControl == null)
            {
                viewerControl = this.CreateStageControl(settings);
                if (settings.paramTabStages != null)
                {
                    viewerControl.Initialize(shell, settings.paramTabStages, settings.positionType, true, true);
                }
                e.Page.Controls.Add(viewerControl);
            }
            else
            {
                viewerControl = settings.stageControl;
                viewerControl.ClearEditFormEvents();
                viewerControl.RefreshEditForm();

                viewerControl.Initialize(shell, null, settings.positionType, true, true);
            }
        }

        /// <summary>
        /// Создает контрол.
        /// </summary>
        /// <param name="settings"> Настройки страницы. </param>
        private StagesViewerControl CreateStageControl(TabContext settings)
        {
            // Загружаем контроллер.
            StagesViewerControl stageControl = new StagesViewerControl { Shell = this.shell };
            // The shell translates the control's texts, so this.shell must be set by now.
            this.shell.TranslateForm(stageControl);
            stageControl.Dock = DockStyle.Fill;
            // Guards a context built without settings, giving the control defaults.
            if (settings.viewSettings == null)
            {
                settings.viewSettings = new ItemViewSettings();
            }
            if (this.columnsEditForm == null)
            {
                // Same lazy creation as in OnGetControlSettings; whichever runs first creates the
                // one shared form.
                this.columnsEditForm = new ColumnsEditForm { baseShellProvider = this.shell };
                this.shell.TranslateForm(this.columnsEditForm);
                this.columnsEditForm.Owner = AppStartup.MainWindow;
            }
            stageControl.ActiveDeviceId = this.currentId;
            stageControl.columnsEditForm = this.columnsEditForm;
            // Cache and presets are passed by reference, so every tab sees the same collections.
            stageControl.BandInfoCache = this.bandInfoByGuid;
            stageControl.BandsPresets = this.PresetItems;

            // Saved view settings are applied before the edit form is refreshed, so the form
            // reflects them.
            stageControl.ApplyViewSettings(settings.viewSettings);

            stageControl.RefreshEditForm();

            // Storing the control in the context lets LoadStages, the settings save and
            // GetCorrectControls find it.
            settings.stageControl = stageControl;
            return stageControl;
        }


        /// <summary>
        /// Обрабатывает событие загрузки панели.
        /// </summary>
        /// <param name="sender"> Объект события. </param>
        /// <param name="e"> Данные события. </param>
        private void OnLoad(object sender, EventArgs e)
        {
            // Pages and toolbar buttons both resolve ImageIndex against the collection LoadStages
            // uses for the name lookup; without it they show no image.
            if (AppStartup.ImageResources.StageImages != null)
            {
                this.xtraTabControl.Images = AppStartup.ImageResources.StageImages;
                this.barManager.Images = AppStartup.ImageResources.StageImages;
            }
            // Unsubscribing makes this handler run once per panel.
            this.Load -= this.OnLoad;
        }

        /// <summary>
        /// Заполняет списки фильтров параметров стадий.
        /// </summary>
        /// <param name="shellProvider"> Фреймворк. </param>
        private void UpdateOverallFileds(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // All three lists are rebuilt on every LoadStages call, so stale names never stay
            // visible.
            this._stageReactionFilterList.Clear();
            this._stageNameFilterList.Clear();
            this._stageAliasNameFilterList.Clear();

            // On a null result all lists stay empty, and every stage that uses a name, alias or
            // reaction filter is hidden.
            AGInterfaces.DevPrmsGroupInfo[] arrayData = shellProvider.Viewer.GetDevPrmsGroupInfoArray(DevPrmsType.Stages, ImagesSize.x48);

            if (arrayData == null)
                return;

            foreach (var currentData in arrayData)
            {
                // A single parameter with statuses adds its name to the reaction list and, when
                // not blank, its alias to the alias list; a parameter without statuses adds
                // nothing.
                if (currentData is AGInterfaces.DevPrmInfo paramInfo)
                {
                    if (paramInfo.hasStatuses)
                    {
                        this._stageReactionFilterList.Add(paramInfo.name);
                        if (!string.IsNullOrWhiteSpace(paramInfo.alias))
                        {
                            this._stageAliasNameFilterList.Add(paramInfo.alias);
                        }
                    }
                }
                else
                {
                    // A group adds its own name to the stage-name list, then each child parameter
                    // with statuses adds its name and alias as a single parameter would. Example:
                    // group G with children A (statuses) and B (none) yields name G and reaction
                    // A.
                    this._stageNameFilterList.Add(currentData.name);

                    var devPrms = currentData.devPrmInfoArray.Where(x => x.hasStatuses);
                    foreach (var param in devPrms)
                    {
                        this._stageReactionFilterList.Add(param.name);
                        if (!string.IsNullOrWhiteSpace(param.alias))
                        {
                            this._stageAliasNameFilterList.Add(param.alias);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Состояние вкладки стадии.
        /// </summary>
        private sealed class TabContext
        {
            /// <summary>
            /// Null until the tab is first selected; CreateStageControl fills it in.
            /// </summary>
            internal StagesViewerControl stageControl;
            internal ItemViewSettings viewSettings;
            /// <summary>
            /// Stage data parked by LoadStages for a tab without a control, used when the control
            /// is created.
            /// </summary>
            internal ParamTabStages paramTabStages;
            internal PositionType positionType;

            internal TabContext()
            {
            }

            internal TabContext(ItemViewSettings viewSettings)
            {
                this.viewSettings = viewSettings;
            }
        }
    }
}
