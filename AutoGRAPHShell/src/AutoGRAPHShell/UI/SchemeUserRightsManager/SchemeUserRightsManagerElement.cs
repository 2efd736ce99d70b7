/*
 * Implements a screen for viewing and editing the rights that users, groups and organizations
 * hold, both globally and in each scheme and its sections. Loading runs on a thread-pool task in
 * DataLoading. It fetches the objects and their global rights, then the scheme structures (in
 * parallel) and the per-scheme rights, and builds one cloned scheme tree per object and scheme
 * before handing everything to UsersSchemesRightsPanel. Saving also runs on a task: it sends only
 * rights marked dirty and clears those marks after the server accepts them. The _ugoObjects and
 * _schemeInfos fields are written by loading and read by saving, and the interface stays disabled
 * while either runs. Worker-thread code reaches the controls through Invoke-marshalling helpers
 * that first check IsDisposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DryIoc;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using TKCommon.Extensions;
using IContainer = System.ComponentModel.IContainer;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class SchemeUserRightsManagerElement : StartElementBase
    {
        private const string ObjectAttrAGNETRoleName = "AGNETRoleName";

        private readonly ManagerNavigationButton _navigationButtonRefresh;
        private readonly ManagerNavigationButton _navigationButtonSave;
        private readonly ManagerNavigationButton _navigationButtonShowUsers;
        private readonly ManagerNavigationButton _navigationButtonShowRights;
        private readonly ManagerNavigationButton[] _navigationButtons;

        /// <summary>
        /// Backing field for ShowOnlyActionSections; DataLoading reads it once per load to choose
        /// how scheme rights are spread over the object tree.
        /// </summary>
        private bool _showOnlyActionSections;

        private readonly IDataLoader _loader;
        /// <summary>
        /// Scheme infos sorted by Path after loading. Null after ClearData, and also when a load
        /// finds no objects; SaveSchemeRights then does nothing.
        /// </summary>
        private List<SchemeRevisionInfo> _schemeInfos;
        /// <summary>
        /// All loaded user, group and organization objects. Each object's GlobalRights and
        /// SchemeRights dictionaries hold the editable state that saving exports.
        /// </summary>
        private List<TreeUgoObjectAdvBase> _ugoObjects;

        private IContainer _components;
        private PanelControl _bottomPanel;
        private LabelControl _loaderStatusLabel;
        private UsersSchemesRightsPanel _usersSchemesPanel;
        private LabelControl _connectedHostLabel;

        #region Translatable text constants

        [Translatable]
        public string str_Refresh = "Обновить";
        [Translatable]
        public string str_Save = "Сохранить";
        [Translatable]
        public string str_ConnectedTo = "Подключено к серверу: {0}";
        [Translatable]
        public string str_StatusReady = "Готов";
        [Translatable]
        public string str_StatusInitializing = "Инициализация";
        [Translatable]
        public string str_StatusGatheringSchemesInfo = "Получение информации по разделам";
        [Translatable]
        public string str_StatusGatheringSchemesInfoDetail = @"Получение информации по разделам {0} из {1}";
        [Translatable]
        public string str_StatusGatheringUsersInfo = "Получение информации по пользователям";
        [Translatable]
        public string str_StatusGettingUserRightsToSchemes = "Получение прав пользователей в разделах";
        [Translatable]
        public string str_StatusInitializingRightsTable = "Инициализация таблицы прав пользователя в разделах";
        [Translatable]
        public string str_StatusSaving = "Сохранение";
        [Translatable]
        public string str_StatusSavingGlobalRights = "Сохранение прав пользователя в глобальных объектах";
        [Translatable]
        public string str_StatusSavingSchemeRights = "Сохранение прав пользователей в разделах";
        [Translatable]
        public string str_Error = "Ошибка";
        [Translatable]
        public string str_ErrorUpdateList = "Ошибка обновления списка";
        [Translatable]
        public string str_ErrorAccessDenied = "Нет доступа на выполнение данной операции";

        #endregion // Translatable text constants

        #region Constructors

        [Obsolete("Use constructor with parameters", true)]
        public SchemeUserRightsManagerElement()
        {
            this.InitializeComponent();
            ShowOnlyActionSections = true;

            ((Control)this._connectedHostLabel).Text = string.Empty;
        }

        /// <summary>
        /// The loader is checked before InitializeComponent so a null argument fails before any
        /// control is created. The show-users and show-rights button images are chosen from the
        /// panel's current state, so they must be built after InitializeComponent has created
        /// _usersSchemesPanel.
        /// </summary>
        public SchemeUserRightsManagerElement(IDataLoader dataLoader)
        {
            str_Refresh = "Обновить";
            str_Save = "Сохранить";
            str_ConnectedTo = "Подключено к серверу: {0}";
            str_StatusReady = "Готов";
            str_StatusInitializing = "Инициализация";
            str_StatusGatheringSchemesInfo = "Получение информации по разделам";
            str_StatusGatheringSchemesInfoDetail = "Получение информации по разделам {0} из {1}";
            str_StatusGatheringUsersInfo = "Получение информации по пользователям";
            str_StatusGettingUserRightsToSchemes = "Получение прав пользователей в разделах";
            str_StatusInitializingRightsTable = "Инициализация таблицы прав пользователя в разделах";
            str_StatusSaving = "Сохранение";
            str_StatusSavingGlobalRights = "Сохранение прав пользователя в глобальных объектах";
            str_StatusSavingSchemeRights = "Сохранение прав пользователей в разделах";
            str_Error = "Ошибка";
            str_ErrorUpdateList = "Ошибка обновления списка";
            str_ErrorAccessDenied = "Нет доступа на выполнение данной операции";

            if (dataLoader == null)
                throw new ArgumentNullException(nameof(dataLoader));

            this.InitializeComponent();

            ShowOnlyActionSections = true;

            // Re-colours the rights panel whenever the skin changes; see LookAndFeel_StyleChanged.
            LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;

            _loader = dataLoader;

            _navigationButtonRefresh = new ManagerNavigationButton(str_Refresh, Resources.SvgResource187);
            _navigationButtonRefresh.Click += this.navigateButtonRefresh_Click;

            _navigationButtonSave = new ManagerNavigationButton(str_Save, Resources.SvgResource189);
            _navigationButtonSave.Click += this.navigateButtonSave_Click;

            _navigationButtonShowUsers = new ManagerNavigationButton(string.Empty,
                this._usersSchemesPanel.ShowUsers
                    ? Resources.SvgResource110
                    : Resources.SvgResource106);
            _navigationButtonShowUsers.Enabled = true;
            _navigationButtonShowUsers.Click += this.navigateButtonShowUsers_Click;

            this._navigationButtonShowRights = new ManagerNavigationButton(
                string.Empty, GetShowRightsStateImage(this._usersSchemesPanel.ShowingRightsState));
            this._navigationButtonShowRights.Enabled = true;
            this._navigationButtonShowRights.Click += this.navigateButtonShowRights_Click;

            // Order here is the order the navigation bar receives. Two disabled buttons with no
            // text, one with a blank 24×24 bitmap and one with no image, occupy the third and last
            // positions.
            this._navigationButtons = new[]
            {
                this._navigationButtonRefresh,
                this._navigationButtonSave,
                new ManagerNavigationButton(string.Empty,
                    new Bitmap(24, 24)) {Enabled = false},
                this._navigationButtonShowUsers,
                this._navigationButtonShowRights,
                new ManagerNavigationButton(string.Empty, (Image)null) {Enabled = false}
            };
        }
        
        #endregion // Constructors

        public override bool CanGoBack
        {
            get
            {
                return base.CanGoBack;
            }
        }

        public override ManagerNavigationButton[] NavigationButtons => _navigationButtons;

        /// <summary>
        /// Toggled with Ctrl+M. When false, the panel is tinted with a half-transparent red (alpha
        /// 128) to show the alternate mode. The new value only affects data on the next load,
        /// because DataLoading copies it once at the start of filling.
        /// </summary>
        private bool ShowOnlyActionSections
        {
            get
            {
                return _showOnlyActionSections;
            }
            set
            {
                _showOnlyActionSections = value;
                ((Control)this._usersSchemesPanel).BackColor = _showOnlyActionSections
                    ? Color.Empty
                    : Color.FromArgb(128, Color.Red);
            }
        }

        #region Helpers

        private void DisableInterface()
        {
            // The disposed check comes before InvokeRequired because invoking onto a disposed
            // control throws ObjectDisposedException; a load that outlives the screen must be able
            // to call this harmlessly.
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.DisableInterface));
                return;
            }

            // Blocks navigating away while a background load or save is touching the fields.
            CanGoBack = false;

            this._usersSchemesPanel.Enabled = false;
            this._navigationButtonRefresh.Enabled = false;
            this._navigationButtonSave.Enabled = false;
            this._navigationButtonShowUsers.Enabled = false;
            this._navigationButtonShowRights.Enabled = false;
            this.UseWaitCursor = true;
        }

        private void EnableInterface()
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.EnableInterface));
                return;
            }

            CanGoBack = true;

            this._usersSchemesPanel.Enabled = true;
            this._navigationButtonRefresh.Enabled = true;
            this._navigationButtonSave.Enabled = true;
            this._navigationButtonShowUsers.Enabled = true;
            this._navigationButtonShowRights.Enabled = true;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Called from DataLoading both before loading and on failure, so a partial result is never
        /// left shown or saved; nulling the fields makes the save methods return early.
        /// </summary>
        private void ClearData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.ClearData));
                return;
            }

            this._usersSchemesPanel.ResetRightsTree();
            this._schemeInfos = null;
            this._ugoObjects = null;
        }
        #endregion // Helpers

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Button colours depend on the skin, so they are recomputed before the general style
            // refresh.
            this._usersSchemesPanel.InitializeRightButtonsColor();
            this._usersSchemesPanel.UpdateStyle();
        }

        #region Form events

        private void SchemeUserRightsManagerElement_Load(object sender, EventArgs e)
        {
            // Texts are reassigned here rather than only in the constructor, so the current values
            // of the translatable fields are used when the screen is shown.
            this._navigationButtonRefresh.Text = this.str_Refresh;
            this._navigationButtonSave.Text = this.str_Save;

            this._connectedHostLabel.Text = string.Format(this.str_ConnectedTo, this._loader.Host);
            AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(this._usersSchemesPanel);
            // Starts from an empty tree and then triggers the first asynchronous load.
            this._usersSchemesPanel.ResetRightsTree();

            SetState(this.str_StatusReady);

            this.UpdateSchemeAndUsersLists();
        }

        private void KeyDown_Handler(object sender, KeyEventArgs e)
        {
            // Only the exact Ctrl+M chord toggles the mode; Ctrl+Shift+M or Ctrl+Alt+M are
            // ignored.
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.M)
            {
                this.ShowOnlyActionSections = !this.ShowOnlyActionSections;
            }
        }

        private void navigateButtonRefresh_Click(object sender, EventArgs e)
        {
            this.UpdateSchemeAndUsersLists();
        }

        private void navigateButtonSave_Click(object sender, EventArgs e)
        {
            // DisableInterface runs on the worker thread and marshals itself to the UI thread. The
            // continuation passed to ContinueWith runs whether SaveData completed or threw.
            Task.Factory.StartNew(() =>
            {
                this.DisableInterface();
                this.SaveData();
            }).ContinueWith(this.OnSaveCompleted);
        }

        private void navigateButtonShowUsers_Click(object sender, EventArgs e)
        {
            this._usersSchemesPanel.ShowUsers = !this._usersSchemesPanel.ShowUsers;
            this._navigationButtonShowUsers.ImageOptions.SvgImage = this._usersSchemesPanel.ShowUsers
                ? Resources.SvgResource110
                : Resources.SvgResource106;
        }

        private void navigateButtonShowRights_Click(object sender, EventArgs e)
        {
            // Steps through the three ShowingRightsState values, wrapping round: for example,
            // value 2 becomes (2 + 1) % 3 = 0.
            this._usersSchemesPanel.ShowingRightsState =
                (ShowingRightsState)(((int)this._usersSchemesPanel.ShowingRightsState + 1) % 3);
            this._navigationButtonShowRights.ImageOptions.SvgImage =
                GetShowRightsStateImage(this._usersSchemesPanel.ShowingRightsState);
        }

        private void UpdateSchemeAndUsersLists()
        {
            // Runs the whole load off the UI thread; DataLoading does its own interface disabling
            // and re-enabling.
            Task.Factory.StartNew(DataLoading);
        }

        private static SvgImage GetShowRightsStateImage(ShowingRightsState state)
        {
            // NonInherited and Forbidden each get their own image; every other state shares the
            // third.
            return
                state == ShowingRightsState.NonInherited
                    ? Resources.SvgResource108
                    : (state == ShowingRightsState.Forbidden ? Resources.SvgResource109 : Resources.SvgResource107);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this._components != null))
            {
                this._components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion // Form events

        #region Form items and components

        /// <summary>
        /// Controls are added fill panel first, then top label, then bottom panel. WinForms docks
        /// the last-added controls first, so the top and bottom strips take their space before the
        /// users panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this._bottomPanel = new PanelControl();
            this._loaderStatusLabel = new LabelControl();
            this._usersSchemesPanel = new UsersSchemesRightsPanel();
            this._connectedHostLabel = new LabelControl();
            ((ISupportInitialize)this._bottomPanel).BeginInit();
            this._bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bottomPanel
            // 
            this._bottomPanel.Controls.Add(this._loaderStatusLabel);
            (this._bottomPanel).Dock = DockStyle.Bottom;
            (this._bottomPanel).Location = new Point(0, 507);
            (this._bottomPanel).Name = "_bottomPanel";
            this._bottomPanel.Padding = new Padding(3);
            (this._bottomPanel).Size = new Size(851, 34);
            (this._bottomPanel).TabIndex = 30;
            // 
            // _loaderStatusLabel
            // 
            (this._loaderStatusLabel).AutoSizeMode = LabelAutoSizeMode.Vertical;
            (this._loaderStatusLabel).Dock = DockStyle.Fill;
            (this._loaderStatusLabel).Location = new Point(5, 5);
            (this._loaderStatusLabel).Name = "_connectedHostLabel";
            (this._loaderStatusLabel).Size = new Size(841, 24);
            (this._loaderStatusLabel).TabIndex = 7;
            // 
            // _usersSchemesPanel
            // 
            (this._usersSchemesPanel).Dock = DockStyle.Fill;
            (this._usersSchemesPanel).Location = new Point(0, 14);
            (this._usersSchemesPanel).Name = "_usersSchemesPanel";
            this._usersSchemesPanel.Padding = new Padding(3);
            (this._usersSchemesPanel).Size = new Size(851, 493);
            (this._usersSchemesPanel).TabIndex = 31;
            // 
            // _connectedHostLabel
            // 
            this._connectedHostLabel.Appearance.Font = new Font("Tahoma", 9F);
            this._connectedHostLabel.Appearance.Options.UseFont = true;
            (this._connectedHostLabel).Dock = DockStyle.Top;
            (this._connectedHostLabel).Location = new Point(0, 0);
            (this._connectedHostLabel).Name = "_loaderStatusLabel";
            this._connectedHostLabel.Padding = new Padding(3, 0, 0, 0);
            (this._connectedHostLabel).Size = new Size(153, 14);
            (this._connectedHostLabel).TabIndex = 32;
            (this._connectedHostLabel).Text = @"labelStatus1";
            // 
            // SchemeUserRightsManagerElement
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._usersSchemesPanel);
            this.Controls.Add(this._connectedHostLabel);
            this.Controls.Add(this._bottomPanel);
            this.Name = "SchemeUserRightsManagerElement";
            (this).Size = new Size(851, 541);
            this.Load += SchemeUserRightsManagerElement_Load;
            this.KeyDown += KeyDown_Handler;
            ((ISupportInitialize)this._bottomPanel).EndInit();
            this._bottomPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Form items and components

        #region Form data

        /// <summary>
        /// Runs on a worker thread. Each stage reports its progress through SetState. IsDisposed is
        /// checked between the slow server calls so a closed screen stops the work early. Any
        /// return, even an early one, still reaches the finally block, which re-enables the
        /// interface and resets the status. An exception clears everything loaded so far and shows
        /// the message in a dialog.
        /// </summary>
        private void DataLoading()
        {
            try
            {
                // Disabling and clearing happen synchronously on the UI thread before any server
                // call, so the user cannot edit or save stale data mid-load.
                this.Invoke(new Action(() =>
                {
                    this.DisableInterface();
                    this.ClearData();
                }));

                IDataLoader loader = this._loader;

                if (loader == null)
                {
                    return;
                }

                if (this.IsDisposed)
                {
                    return;
                }

                this.SetState(this.str_StatusInitializing);

                ISchemeLoader loaderScheme = loader.GetSchemeLoader();

                // Информация о пользователе
                IUserManager manager = loader.GetUserManager();

                // These are the rights of the connected user, passed to the panel together with
                // loader.Username at the end.
                var globalRights = manager.GetRights();

                if (this.IsDisposed)
                {
                    return;
                }

                this.SetState(this.str_StatusGatheringUsersInfo);

                // Global rights are filled in straight after the objects are fetched, so every
                // object has a non-null GlobalRights list before the panel or saving reads it.
                this._ugoObjects = this.GetUgoObjects(manager);
                FillInGlobalRights(manager, this._ugoObjects);

                // With no objects, scheme loading is skipped entirely and _schemeInfos stays null
                // from ClearData.
                if (this._ugoObjects.Any())
                {
                    if (this.IsDisposed)
                    {
                        return;
                    }

                    // Информация о разделах
                    this.SetState(this.str_StatusGatheringSchemesInfo);

                    this._schemeInfos = GetSchemeInfos(loader.GetSchemeLoader(),
                        (i, count) => this.SetState(string.Format(this.str_StatusGatheringSchemesInfoDetail, i, count)));

                    // GetSchemeInfos adds schemes in whatever order its parallel workers finish,
                    // so an ordinal sort by Path gives a stable display order.
                    this._schemeInfos.Sort((l, r) => string.CompareOrdinal(l.Path, r.Path));

                    this.SetState(this.str_StatusGettingUserRightsToSchemes);

                    // Права пользователей на эти разделы
                    var schemaUserRights = loaderScheme.GetUserRights(this._schemeInfos.Select(i => i.Id));

                    if (this.IsDisposed)
                    {
                        return;
                    }

                    this.SetState(this.str_StatusInitializingRightsTable);

                    // Copied once so a Ctrl+M press during the loop cannot mix the two filling
                    // modes within one load.
                    bool showOnlyActionSections = this.ShowOnlyActionSections;

                    foreach (var schemeInfo in this._schemeInfos)
                    {
                        if (this.IsDisposed)
                        {
                            return;
                        }

                        if (showOnlyActionSections)
                        {
                            this.UpdateUsersSchemesTable(schemaUserRights, schemeInfo);
                        }
                        else
                        {
                            this.UpdateUsersSchemesTableByOrganization(schemaUserRights, schemeInfo);
                        }
                    }
                }

                // Заполнение интерфейса
                if (this.IsDisposed)
                {
                    return;
                }

                // Publishes the collected data to the panel; _schemeInfos may be null here when no
                // objects were found.
                this._usersSchemesPanel.UpdateRightsData(loader.Username, globalRights, this._schemeInfos, this._ugoObjects);
            }
            catch (Exception ex)
            {
                this.ClearData();

                XtraMessageBox.Show(this.str_ErrorUpdateList + Environment.NewLine + ex.Message, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.EnableInterface();
                this.SetState(this.str_StatusReady);
            }
        }

        /// <summary>
        /// Fills rights for every root object and, recursively, all its children. The scheme is
        /// then registered as a member of the organization named in the scheme and of each of that
        /// organization's ancestors. If no organization matches, or the match is not a
        /// ContainerNode, only the rights filling happens.
        /// </summary>
        private void UpdateUsersSchemesTable(IList<SchemeUserRightsCollectionResult> rights, SchemeRevisionInfo scheme)
        {
            var schemeRights = rights.First(r => r.Id == scheme.Id);

            foreach (var obj in this._ugoObjects.Where(o => o.Parent == null))
            {
                FillSchemeRights(obj, scheme.Owner, schemeRights);
            }

            var organizationName = scheme.OrganizationName;

            if (string.IsNullOrWhiteSpace(organizationName))
            {
                return;
            }

            // The first organization with that exact name is used; the as-cast yields null for a
            // non-container, which skips the loop.
            var node = this._ugoObjects.FirstOrDefault(o =>
                o.Type == ObjectType.Organization && o.Name == organizationName) as ContainerNode;

            while (node != null)
            {
                node.MemberIds.Add(scheme.Id);
                node = node.Parent;
            }
        }

        /// <summary>
        /// Alternative to UpdateUsersSchemesTable: rights are filled only for the scheme's own
        /// organization (through FillObjectSchemeRights, which also covers its non-organization
        /// descendants and its ancestors), plus every root that is not an organization. Member ids
        /// are added along the same ancestor chain.
        /// </summary>
        private void UpdateUsersSchemesTableByOrganization(IList<SchemeUserRightsCollectionResult> rights, SchemeRevisionInfo scheme)
        {
            var schemeRights = rights.First(r => r.Id == scheme.Id);

            var organizationName = scheme.OrganizationName;

            if (!string.IsNullOrWhiteSpace(organizationName))
            {
                var node = this._ugoObjects.FirstOrDefault(o =>
                    o.Type == ObjectType.Organization && o.Name == organizationName) as ContainerNode;

                if (node != null)
                {
                    FillObjectSchemeRights(node, scheme.Owner, schemeRights, false);

                    while (node != null)
                    {
                        node.MemberIds.Add(scheme.Id);
                        node = node.Parent;
                    }
                }
            }

            foreach (var obj in this._ugoObjects.Where(o => o.IsRoot && o.Type != ObjectType.Organization))
            {
                FillObjectSchemeRights(obj, scheme.Owner, schemeRights, false);
            }
        }

        /// <summary>
        /// Получение информации о разделах
        /// </summary>
        /// <param name="loader">Загрузчик</param>
        /// <param name="progressChanged">Событие для отслеживания прогресса</param>
        /// <returns>Список информации о разделах</returns>
        private static List<SchemeRevisionInfo> GetSchemeInfos(ISchemeLoader loader, Action<int, int> progressChanged = null)
        {
            var schemeList = loader.GetSchemeList();

            if (schemeList.Result != SchemeAccessResult.Ok)
            {
                return null;
            }

            var schemeInfos = new List<SchemeRevisionInfo>();

            // Keeps only schemes for which bit value 2 of the access check result is clear; the
            // rest never reach the structure requests below.
            var schemes = schemeList.Schemes
                .Where(i => ((int)SchemeItemRightsHolderImplements.May(i.Rights, RightType.Access) & 2) == 0)
                .ToList();

            int progress = 0;
            // Total is fixed before the parallel loop, so the progress callback always reports
            // against the count of schemes that passed the filter.
            int total = schemes.Count;

            // Получение структуры разделов
            Parallel.ForEach(schemes, i =>
            {
                // The locale is resolved from the container within its current scope for every
                // scheme, so each parallel iteration gets its own resolution.
                string caption = i.GetCaption(GlobalSettings.Container
                    .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                    .Resolve<ILocale>().Locale);

                try
                {
                    SchemeStructure structure = loader.GetSchemeStructure(i);

                    // Broken sections are pruned before TreelikeScheme is built, so the tree never
                    // has to handle orphaned or cyclic parent links.
                    SchemeUserRightsManagerElement.FixSections(structure);

                    var tree = new TreelikeScheme(caption, structure);

                    // List<T> is not thread-safe, so adds from parallel iterations are serialised.
                    lock (schemeInfos)
                    {
                        schemeInfos.Add(new SchemeRevisionInfo(caption, i, tree));
                    }
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Не удалось получить структуру для схемы", ex, null, i.Id, ex.Message);
                    GlobalSettings.LogWarn("Схема недоступна при запуске конфигуратора прав", i.Id);
                }

                // Counted for failed schemes too, so the reported progress can reach total even
                // when some schemes are missing from the result.
                Interlocked.Increment(ref progress);

                var callback = progressChanged;
                if (callback == null)
                {
                    return;
                }
                
                callback(progress, total);
            });

            return schemeInfos;
        }

        /// <summary>
        /// Удаление разделов с отсутствующим родителем или циклическими ссылками
        /// </summary>
        /// <param name="structure">Структура схемы</param>
        private static void FixSections(SchemeStructure structure)
        {
            // ToDictionary throws ArgumentException if two sections share an id.
            var sections = structure.Sections.ToDictionary(i => i.Id);
            HashSet<Guid> brokenSections = new HashSet<Guid>();

            foreach (SchemeSection s in structure.Sections)
            {
                if (SchemeUserRightsManagerElement.CheckSection(s, sections))
                {
                    brokenSections.Add(s.Id);
                }
            }

            // Removal runs from the end so deleting one item does not shift the indexes still to
            // be checked.
            for (int i = structure.Sections.Count - 1; i >= 0; i--)
            {
                if (brokenSections.Contains(structure.Sections[i].Id))
                {
                    structure.Sections.RemoveAt(i);
                }
            }

            // File entries are dropped from every structure, so the trees built from it contain
            // only sections.
            structure.Files.Clear();
        }

        /// <summary>
        /// Проверка раздела на циклическую ссылку или отсутствующего родителя
        /// </summary>
        /// <param name="root">Раздел</param>
        /// <param name="sections">Список разделов</param>
        /// <returns>Некорректен ли раздел</returns>
        private static bool CheckSection(SchemeSection root, Dictionary<Guid, SchemeSection> sections)
        {
            if (root.ParentId == Guid.Empty)
            {
                return false;
            }

            HashSet<Guid> sectionsInvolved = new HashSet<Guid>();

            while (root != null)
            {
                if (sectionsInvolved.Contains(root.Id))
                {
                    return true;
                }

                if (root.ParentId == Guid.Empty)
                {
                    return false;
                }

                sectionsInvolved.Add(root.Id);

                // A failed lookup means the chain points at a section that does not exist, so the
                // section is flagged as broken.
                if (!sections.TryGetValue(root.ParentId, out root))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prefers the first attribute with no Parent. If that is missing or its value is null, it
        /// falls back to the first attribute whose value is not blank. Example: a parentless
        /// attribute with value "" is returned as "", while one with a null value gives way to the
        /// next non-blank value. It returns null when neither exists or attrs is null.
        /// </summary>
        private static string GetOwner(ObjectAttribute[] attrs)
        {
            if (attrs == null)
            {
                return null;
            }

            ObjectAttribute owner = attrs.FirstOrDefault(i => i.Parent == null);

            string value = owner == null ? null : owner.Value;
            if (value != null)
            {
                return value;
            }

            ObjectAttribute attrWithValue = attrs.FirstOrDefault(attr => !string.IsNullOrWhiteSpace(attr.Value));

            if (attrWithValue == null)
            {
                return null;
            }

            return attrWithValue.Value;
        }

        /// <summary>
        /// For each object that is not a group, asks the server which groups contain it and links
        /// each member to the loaded group with that name. Groups are keyed by Name, so duplicate
        /// group names throw when the dictionary is built. Requests go in batches from TakeBy(100).
        /// A batch refused with AccessDenied is skipped; any other loader error is rethrown. The
        /// casts require groups to be RightsUser and members to be InheritingGroup, or they throw
        /// InvalidCastException.
        /// </summary>
        private static void LinkGroups(IUserManager manager, List<TreeUgoObjectAdvBase> objects)
        {
            var groups = objects.Where(i => i.Type == ObjectType.Group).ToDictionary(i => i.Name);

            foreach (var chunk in objects.Where(i => i.Type != ObjectType.Group).TakeBy(100).ToList())
            {
                Dictionary<IUgoObject, List<UgoObjectInherited>> groupsOfObjects = null;

                try
                {
                    groupsOfObjects = manager.GetGroupsOfObjects(chunk.OfType<IUgoObject>().ToArray());
                }
                catch (DataLoaderException ex)
                {
                    if (ex.ErrorCode != ServerErrorCode.AccessDenied)
                    {
                        throw;
                    }
                }

                if (groupsOfObjects == null)
                {
                    continue;
                }

                foreach (var pair in groupsOfObjects)
                {
                    var member = (TreeUgoObjectAdvBase)pair.Key;

                    foreach (var groupName in pair.Value.Select(i => i.Name))
                    {
                        TreeUgoObjectAdvBase group;

                        if (groups.TryGetValue(groupName, out group))
                        {
                            ((RightsUser)group).LinkGroup((InheritingGroup)member);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Построение иерархии объектов по владельцу
        /// </summary>
        /// <param name="rest">Список объектов</param>
        private static void CreateOrgTree(List<TreeUgoObjectAdvBase> rest)
        {
            // Containers are keyed by Id, and each entity's OwnerName is matched against that Id.
            // Duplicate container ids throw when the dictionary is built.
            var nameToObj = rest.OfType<ContainerNode>().ToDictionary(i => i.Id);

            foreach (var entity in rest)
            {
                // Entities without an owner, or whose owner is not a loaded container, keep
                // whatever Parent they already had.
                if (string.IsNullOrWhiteSpace(entity.OwnerName))
                {
                    continue;
                }

                ContainerNode obj;

                if (!nameToObj.TryGetValue(entity.OwnerName, out obj))
                {
                    continue;
                }

                entity.Parent = obj;
            }
        }

        /// <summary>
        /// Indexes are collected in ascending order and removed from the highest down, so each
        /// remaining index still points at the item it was recorded for.
        /// </summary>
        private static void RemoveCyclicObjects(IList<TreeUgoObjectAdvBase> objects)
        {
            var indexes = new List<int>();

            for (int i = 0; i < objects.Count; i++)
            {
                if (HasCyclicParent(objects[i]))
                {
                    indexes.Add(i);
                }
            }

            for (int i = indexes.Count - 1; i >= 0; i--)
            {
                objects.RemoveAt(indexes[i]);
            }
        }

        /// <summary>
        /// Requests global rights for all objects at once. On AccessDenied, or for an object
        /// missing from the reply or mapped to null, the object gets an empty list. As a result
        /// GlobalRights is never left null, which SaveGlobalRights depends on when it reads
        /// IsDirty.
        /// </summary>
        private static void FillInGlobalRights(IUserManager manager, List<TreeUgoObjectAdvBase> objects)
        {
            // Получение глобальных прав объектов
            Dictionary<IUgoObject, InheritedUserRight[]> rights = null;

            try
            {
                rights = manager.GetRights(objects.Cast<IUgoObject>().ToList());
            }
            catch (DataLoaderException ex)
            {
                if (ex.ErrorCode != ServerErrorCode.AccessDenied)
                {
                    throw;
                }
            }

            foreach (var tuple in objects)
            {
                InheritedUserRight[] itemRights;

                if (rights != null && rights.TryGetValue(tuple, out itemRights) && itemRights != null)
                {
                    // Only entries whose Parent is null are kept as the object's editable global
                    // rights.
                    tuple.GlobalRights = new UserRightList(itemRights.Where(r => r.Parent == null));
                    continue;
                }

                tuple.GlobalRights = new UserRightList();
            }
        }

        /// <summary>
        /// Gives the node its own clone of the scheme tree. The clone holds the scheme-level rights
        /// and per-section rights found for an entry with the node's Name and Type, and is stored
        /// under the scheme id. The same is then done for every child, recursively. Section ids
        /// that the clone's lookup does not contain are skipped.
        /// </summary>
        private static void FillSchemeRights(TreeUgoObjectAdvBase node, TreelikeScheme owner, SchemeUserRightsCollection rights)
        {
            var scheme = owner.Clone();

            var objectRights = rights.UserRights.FirstOrDefault(r => r.Name == node.Name && r.Type == node.Type);
            var userRights = objectRights == null ? null : objectRights.Rights;

            // Sections with no entry for this node are filtered out, so their tree nodes keep the
            // rights they had from the clone.
            var sectionRights = rights.SectionRightsList
                .Select(s =>
                {
                    var sectionObjectRights = s.UserRights.FirstOrDefault(r => r.Name == node.Name && r.Type == node.Type);
                    return new Tuple<Guid, List<UserRight>>(s.Id, sectionObjectRights == null ? null : sectionObjectRights.Rights);
                })
                .Where(t => t.Item2 != null);

            if (userRights != null)
            {
                scheme.Rights = new UserRightList(userRights);
            }

            foreach (var sectionRight in sectionRights)
            {
                SchemeTreeNode sectionNode;

                if (scheme.NodeLookup.TryGetValue(sectionRight.Item1, out sectionNode))
                {
                    sectionNode.Rights = new UserRightList(sectionRight.Item2);
                }
            }

            node.SchemeRights.Add(owner.Id, scheme);

            foreach (var child in node.Children)
            {
                FillSchemeRights(child, owner, rights);
            }
        }

        /// <summary>
        /// Like FillSchemeRights, but descends only into children that are not organizations. When
        /// called with childObj false, it also climbs to the parent and fills it. Child calls pass
        /// true, so the upward climb starts only from the original node and each ancestor reached
        /// from it. Unlike FillSchemeRights, it uses the lookup indexer, so a section id missing
        /// from the clone throws KeyNotFoundException.
        /// </summary>
        private static void FillObjectSchemeRights(TreeUgoObjectAdvBase node, TreelikeScheme owner, SchemeUserRightsCollection rights, bool childObj = false)
        {
            var scheme = owner.Clone();

            var objectRights = rights.UserRights.FirstOrDefault(r => r.Name == node.Name && r.Type == node.Type);
            var userRights = objectRights == null ? null : objectRights.Rights;

            var sectionRights = rights.SectionRightsList
                .Select(s =>
                {
                    var sectionObjectRights = s.UserRights.FirstOrDefault(r => r.Name == node.Name && r.Type == node.Type);
                    return new Tuple<Guid, List<UserRight>>(s.Id, sectionObjectRights == null ? null : sectionObjectRights.Rights);
                })
                .Where(t => t.Item2 != null);

            if (userRights != null)
            {
                scheme.Rights = new UserRightList(userRights);
            }

            foreach (var sectionRight in sectionRights)
            {
                scheme.NodeLookup[sectionRight.Item1].Rights = new UserRightList(sectionRight.Item2);
            }

            node.SchemeRights.Add(owner.Id, scheme);

            foreach (var child in node.Children.Where(c => c.Type != ObjectType.Organization))
            {
                FillObjectSchemeRights(child, owner, rights, true);
            }

            if (childObj)
            {
                return;
            }

            if (node.Parent == null)
            {
                return;
            }

            FillObjectSchemeRights(node.Parent, owner, rights, false);
        }

        #endregion // Form data

        #region Saving

        /// <summary>
        /// Global rights are saved before scheme rights. An exception from either propagates to the
        /// ContinueWith handler of the save task, leaving unsent items dirty for the next save.
        /// </summary>
        private void SaveData()
        {
            var loader = this._loader;
            if (loader == null)
            {
                return;
            }

            this.SetState(this.str_StatusSaving);
            this.SaveGlobalRights();
            this.SaveSchemeRights();
        }

        /// <summary>
        /// Сохранение глобальных прав
        /// </summary>
        private void SaveGlobalRights()
        {
            if (this._ugoObjects == null)
            {
                return;
            }

            // The status text changes only once at least one dirty object exists, so a save with
            // no global changes does not show this stage.
            bool initSetState = true;

            IUserManager manager = this._loader.GetUserManager();

            // Сохранение прав на глобальные объекты
            foreach (var obj in this._ugoObjects.Where(i => i.GlobalRights.IsDirty))
            {
                if (initSetState)
                {
                    initSetState = false;
                    this.SetState(this.str_StatusSavingGlobalRights);
                }

                manager.SetRights(obj, obj.GlobalRights.ToArray());
                // Each object's dirty flag is cleared right after its own request. If a later
                // request throws, the objects already sent stay clean and the remaining ones stay
                // dirty.
                obj.GlobalRights.ResetDirty();
            }
        }

        /// <summary>
        /// Сохранение прав в разделе
        /// </summary>
        private void SaveSchemeRights()
        {
            if (this._ugoObjects == null)
            {
                return;
            }

            if (this._schemeInfos == null)
            {
                return;
            }

            bool initSetState = true;

            ISchemeLoader loader = this._loader.GetSchemeLoader();

            // Сохранение прав пользователей на разделы
            foreach (var scheme in this._schemeInfos)
            {
                if (initSetState)
                {
                    initSetState = false;
                    this.SetState(this.str_StatusSavingSchemeRights);
                }

                // Both exports contain only dirty entries; sections with no dirty entries are
                // omitted altogether.
                var uors = ExportUgoObjectsRights(scheme.Id, this._ugoObjects);
                var srs = ExportSectionRights(scheme.Id, scheme.Owner.NodeLookup.Values.Select(i => i.Id), this._ugoObjects);

                // Проверка на изменение прав
                if (!uors.Any() && !srs.Any())
                {
                    continue;
                }

                var realizeStructure = ((SchemeResponse)loader.SetUserRights(new SchemeUserRightsCollection
                {
                    Id = scheme.Id,
                    UserRights = uors,
                    SectionRightsList = srs
                }));

                // Dirty flags are cleared only on an Ok result, so a rejected scheme is sent again
                // on the next save. The reset runs over every object holding a copy of this
                // scheme, matching what the exports collected.
                if (realizeStructure.Result == SchemeAccessResult.Ok)
                {
                    // Сброс признака изменения прав
                    foreach (var un in this._ugoObjects)
                    {
                        TreelikeScheme rights;

                        if (un.SchemeRights.TryGetValue(scheme.Id, out rights))
                        {
                            rights.Rights.ResetDirty();
                            foreach (var right in rights.NodeLookup.Values.Where(i => i.Rights.IsDirty))
                            {
                                right.Rights.ResetDirty();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects, for one scheme, the scheme-level rights of each object whose copy of that
        /// scheme is dirty. Objects without a copy are skipped.
        /// </summary>
        private static List<UgoObjectRights> ExportUgoObjectsRights(Guid schemeId, IEnumerable<TreeUgoObjectAdvBase> orgs)
        {
            var uors = new List<UgoObjectRights>();

            foreach (var un in orgs)
            {
                TreelikeScheme rights;

                if (!un.SchemeRights.TryGetValue(schemeId, out rights) || !rights.Rights.IsDirty)
                {
                    continue;
                }

                uors.Add(new UgoObjectRights(un) { Rights = rights.Rights.ToList() });
            }

            return uors;
        }

        /// <summary>
        /// Groups dirty section rights by section. The section ids come from the scheme's owner
        /// tree, which each per-object copy was cloned from; the lookup indexer throws if a copy
        /// lacks one of them. An object with no copy of the scheme contributes nothing.
        /// </summary>
        private static List<SectionRights> ExportSectionRights(Guid schemeId, IEnumerable<Guid> sectionIds, IEnumerable<TreeUgoObjectAdvBase> orgs)
        {
            var srs = new List<SectionRights>();

            foreach (var sid in sectionIds)
            {
                List<UgoObjectRights> uors = new List<UgoObjectRights>();
                foreach (TreeUgoObjectAdvBase un in orgs)
                {
                    TreelikeScheme rights;

                    if (!un.SchemeRights.TryGetValue(schemeId, out rights))
                    {
                        continue;
                    }

                    var sectionRights = rights.NodeLookup[sid].Rights;

                    if (!sectionRights.IsDirty)
                    {
                        continue;
                    }

                    uors.Add(new UgoObjectRights(un) { Rights = sectionRights.ToList() });
                }

                if (uors.Any())
                {
                    srs.Add(new SectionRights()
                    {
                        Id = sid,
                        UserRights = uors
                    });
                }
            }

            return srs;
        }

        #endregion // Saving

        /// <summary>
        /// Safe to call from any thread: on a worker thread it marshals itself through Invoke,
        /// which blocks until the label is updated. After disposal it does nothing.
        /// </summary>
        private void SetState(string text)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.SetState), text);
                return;
            }

            ((Control)this._loaderStatusLabel).Text = text;
        }

        // Проверка на зацикливание родителей объекта (ограничение в 150 уровней)
        internal static bool HasCyclicParent(TreeUgoObjectAdvBase obj)
        {
            TreeUgoObjectAdvBase tree = obj;

            int countDepth = 0;

            while (tree.Parent != null)
            {
                tree = tree.Parent;
                countDepth++;

                if (tree.Id == obj.Id || countDepth >= 150)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
