/*
 * Shows the schemes that the server holds for the current connection, with one SchemeControl per
 * scheme, and handles each control's download and cancel requests. On Load and on Refresh the
 * panel is cleared, the list is fetched through the data loader's scheme loader, sorted by
 * localized caption and turned into docked controls. Any exception while fetching or building the
 * list is shown as a warning box. Each control raises ActionRequired, which OnCheckAction answers,
 * and IsLoadingChanged, which keeps back navigation and Refresh disabled while any control is
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using AutoGRAPHShell.Extenders;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.StartForm.Controls;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DryIoc;

namespace AutoGRAPHShell.UI.StartForm
{
    public class LoadSchemesStartElement : StartElementBase
    {
        [Translatable]
        public string str_Refresh = "Обновить";
        [Translatable]
        public string str_Error = "Ошибка приема схем с сервера";
        [Translatable]
        public string str_SchemesOfUser = "Схемы пользователя «{0}»";

        [Translatable]
        public string str_Merge = "Объединить";
        [Translatable]
        public string str_Discard = "Заменить";
        [Translatable]
        public string str_Confirmation = "Требуется подтверждение";
        /// <summary>
        /// Text of the three-button question, whose Yes and No buttons are relabelled with
        /// str_Merge and str_Discard.
        /// </summary>
        [Translatable]
        public string str_SchemeDownloadQuestion = "На устройстве и ПК присутствуют полные схемы прибора с одинаковыми названиями!";
        [Translatable]
        public string str_CantMerge = "Объединение невозможно";
        [Translatable]
        public string str_ContinueWithDiscard = "Отменить объединение схем и продолжить с заменой?";

        private readonly IDataLoader _dataLoader;
        private readonly LocalSchemesProvider _schemesProvider;
        /// <summary>
        /// Last fetched scheme list, already sorted by caption; it is replaced on every refresh.
        /// </summary>
        private IList<SchemeInfo> _previuslySchemes;
        /// <summary>
        /// Controls currently placed on the panel, in sorted order; ShowMessage and
        /// LoadingStateChanged read it.
        /// </summary>
        private readonly IList<SchemeControl> _controls = new List<SchemeControl>();
        private readonly RecentConnectionInfo _connectionInfo;
        private readonly ManagerNavigationButton _refreshBtn;
        private readonly ManagerNavigationButton[] _buttons;

        public LoadSchemesStartElement()
        {
            this.InitializeComponent();
            // Caption stays blank until Load fills in the host name.
            this._listLayoutGroup.Text = "";
        }

        public LoadSchemesStartElement(RecentConnectionInfo connectionInfo, IDataLoader dataLoader, LocalSchemesProvider schemesProvider)
            : this()
        {
            this._connectionInfo = connectionInfo;
            this._dataLoader = dataLoader;
            this._schemesProvider = schemesProvider;

            // The only navigation button this element exposes; CanGoBack also enables and disables
            // it.
            this._refreshBtn = new ManagerNavigationButton(this.str_Refresh, Resources.SvgResource187);
            this._refreshBtn.Click += this.OnRefreshClick;

            this._buttons = new[]
            {
                this._refreshBtn
            };
        }

        public override Boolean CanGoBack
        {
            get => base.CanGoBack;
            // Tying Refresh to CanGoBack stops a refresh from being started while a download is
            // running or while the list is being rebuilt.
            protected set
            {
                this._refreshBtn.Enabled = value;
                base.CanGoBack = value;
            }
        }



        public override ManagerNavigationButton[] NavigationButtons
        {
            get
            {
                return this._buttons;
            }
        }

        private void LoadSchemesStartElement_Load(Object sender, EventArgs e)
        {
            // Assigns str_Refresh again, so a value given to the field after the constructor still
            // reaches the button.
            this._refreshBtn.Text = this.str_Refresh;
            // The null-conditional lets a missing data loader format as an empty host name.
            this._listLayoutGroup.Text = String.Format(this.str_SchemesOfUser, this._dataLoader?.Host);
            this.RefreshSchemeList();
            this._schemesPanel.EnableScrollOnMouseWheel();
        }

        private void OnRefreshClick(Object sender, EventArgs e)
        {
            this.RefreshSchemeList();
        }

        private void OnCheckAction(Object sender, ActionRequiredEventArgs e)
        {
            var schemeControl  = sender as SchemeControl;
            // Only SchemeControl instances are expected as senders of ActionRequired.
            if (schemeControl is null)
                throw new ArgumentNullException();

            // Only "Download" and "CancelDownload" are handled; any other action string is
            // ignored.
            switch (e.Action)
            {
                case "Download":
                {
                    var dataLoader = this._dataLoader;
                    // A scheme that cannot be synchronized is downloaded straight away, with no
                    // question.
                    if (!schemeControl.CanSynchronize)
                    {
                        schemeControl.Download();
                        return;
                    }

                    var schemeLoader = dataLoader.GetSchemeLoader();

                    var settings = AppState.AppSettings;
                    var storage = GlobalSettings.Container.Resolve<ISchemeItemsStorage>();
                    var synchronizer = new SchemesSynchronizer(schemeControl.SchemeInfo, settings, storage);

                    // A null or empty message means merging is possible; otherwise the message
                    // gives the reason it is not.
                    var message = synchronizer.IsSynchronizeAvailable(schemeLoader);
                    if (String.IsNullOrEmpty(message))
                    {
                        var oldLocalizer = Localizer.Active;
                        // The active localizer is swapped only for this dialog, so the Yes and No
                        // buttons read Merge and Discard, then restored right after it closes.
                        Localizer.Active = new XtraMessageBoxLocalizer(oldLocalizer, this.str_Merge, this.str_Discard);

                        var dialogResult = XtraMessageBox.Show(this.str_SchemeDownloadQuestion, this.str_Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        Localizer.Active = oldLocalizer;
                        // Yes downloads with merge, No downloads with replace, and Cancel does
                        // nothing.
                        if (dialogResult == DialogResult.Yes)
                        {
                            schemeControl.DownloadWithMerge();
                            return;
                        }
                        if (dialogResult == DialogResult.No)
                        {
                            schemeControl.Download();
                        }
                        return;
                    }
                    // When merging is impossible, the reason is shown and only an explicit Yes
                    // continues with a replacing download.
                    if (XtraMessageBox.Show(this.str_CantMerge + ": " + message + Environment.NewLine + this.str_ContinueWithDiscard, this.str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        schemeControl.Download();
                    }
                    return;
                }
                case "CancelDownload":
                    schemeControl.Cancel();
                    break;
            }
        }

        private void LoadingStateChanged(Object sender, EventArgs e)
        {
            // For example, with three controls where one is loading, busy is true, and both Back
            // and Refresh stay disabled until that control reports it has finished.
            var busy = this._controls.Any(c => c.IsLoading);

            this.CanGoBack = !busy;
        }

        public void RefreshSchemeList()
        {
            // Back and Refresh are blocked for the whole fetch; the finally block turns them on
            // again even after a failure.
            this.CanGoBack = false;

            try
            {
                this._listLayoutGroup.Enabled = false;
                this.ClearControls();
                // The fetch runs after clearing, so if it throws, the panel stays empty and
                // ShowMessage has already shown the "no data" label.
                var schemes = this.GetServerSchemes(this._dataLoader);
                this.AddServerSchemesToControls(schemes);
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.Message, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this._listLayoutGroup.Enabled = true;
                this.CanGoBack = true;
            }
        }

        private List<SchemeInfo> GetServerSchemes(IDataLoader dataLoader)
        {
            var schemeLoader = dataLoader.GetSchemeLoader();
            var schemes = schemeLoader.GetSchemeList(null);
            // Returns the Schemes list of the server's response as it is.
            return schemes.Schemes;
        }

        private void AddServerSchemesToControls(IEnumerable<SchemeInfo> schemes)
        {
            this._schemesPanel.SuspendLayout();
            try
            {

                // Sorts by the caption in the current locale. Schemes with no store info or no
                // caption get a null key, which the default string comparer places first.
                this._previuslySchemes = schemes.OrderBy(s => s.GetSchemeStoreInfo()?.Caption?.get(null, GlobalSettings.Container.Resolve<ILocale>().Locale)).ToList();

                this._listLayoutGroup.Text = String.Format(this.str_SchemesOfUser, this._dataLoader.Host);
                // Clears again so this method also works when called without a prior
                // ClearControls.
                this.ClearControls();
                this.AddControlsToList(this._previuslySchemes);

                // WinForms docks controls from the back of the z-order to the front. Bringing each
                // Top-docked control to the front therefore puts it below the ones added before
                // it, so the panel shows the sorted order from top to bottom.
                foreach (var scheme in this._controls)
                {
                    scheme.Dock = DockStyle.Top;
                    this._schemesPanel.Controls.Add(scheme);
                    scheme.BringToFront();
                }
                // Turns wheel scrolling back on after ClearControls turned it off.
                this._schemesPanel.EnableScrollOnMouseWheel();
                this.ShowMessage();
            }
            finally
            {
                this._schemesPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Turns off wheel scrolling before removing the children, then shows the empty-list label
        /// because _controls is now empty.
        /// </summary>
        private void ClearControls()
        {
            this._schemesPanel.DisableScrollOnMouseWheel();
            this._schemesPanel.Controls.Clear();
            this._controls.Clear();
            this.ShowMessage();
        }

        /// <summary>
        /// Builds the controls without placing them on the panel. A null list leaves _controls
        /// empty.
        /// </summary>
        private void AddControlsToList(IList<SchemeInfo> schemes)
        {
            this._controls.Clear();
            if (schemes != null)
            {
                // One scheme loader is shared by all the controls created in this pass.
                var loader = this._dataLoader.GetSchemeLoader();

                foreach (var scheme in schemes)
                {
                    var schemeControl = new SchemeControl(this._connectionInfo, loader, this._schemesProvider, scheme);
                    // Translates each control before it is added to the list and shown.
                    schemeControl.TranslateForm();
                    this._controls.Add(schemeControl);
                    schemeControl.ActionRequired += this.OnCheckAction;
                    schemeControl.IsLoadingChanged += this.LoadingStateChanged;
                }
            }
        }

        private void ShowMessage()
        {
            // Exactly one of the two items is visible: the "no data" label when there are no
            // controls, the scroll panel otherwise.
            this._messageLayoutItem.Visibility = this._controls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
            this._listLayoutItem.Visibility = !this._controls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The scroll panel and the "no data" label sit in _listLayoutGroup, whose caption is
        /// replaced at runtime with the user's host.
        /// </summary>
        private void InitializeComponent()
        {
            this._schemesPanel = new CustomXtraScrollableControl();
            this._schemesLayout = new LayoutControl();
            this._messageContainer = new LayoutControlGroup();
            this._messageLabel = new LabelControl();
            this._layout = new LayoutControl();
            this._rootGroup = new LayoutControlGroup();
            this._listLayoutGroup = new LayoutControlGroup();
            this._listLayoutItem = new LayoutControlItem();
            this._messageLayoutItem = new LayoutControlItem();
            this._schemesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._schemesLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._messageContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layout)).BeginInit();
            this._layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._listLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._listLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._messageLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // _schemesPanel
            // 
            this._schemesPanel.Controls.Add(this._schemesLayout);
            this._schemesPanel.Location = new System.Drawing.Point(5, 23);
            this._schemesPanel.Name = "_schemesPanel";
            this._schemesPanel.Size = new System.Drawing.Size(563, 325);
            this._schemesPanel.TabIndex = 1;
            // 
            // _schemesLayout
            // 
            this._schemesLayout.AutoScroll = false;
            this._schemesLayout.AutoSize = true;
            this._schemesLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this._schemesLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._schemesLayout.Location = new System.Drawing.Point(0, 0);
            this._schemesLayout.Name = "_schemesLayout";
            this._schemesLayout.Root = this._messageContainer;
            this._schemesLayout.Size = new System.Drawing.Size(563, 3);
            this._schemesLayout.TabIndex = 0;
            // 
            // _messageContainer
            // 
            this._messageContainer.CustomizationFormText = "_messageContainer";
            this._messageContainer.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._messageContainer.GroupBordersVisible = false;
            this._messageContainer.Name = "Root";
            this._messageContainer.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._messageContainer.Size = new System.Drawing.Size(563, 3);
            this._messageContainer.Text = "Root";
            this._messageContainer.TextVisible = false;
            // 
            // _messageLabel
            // 
            this._messageLabel.Location = new System.Drawing.Point(235, 352);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(102, 13);
            this._messageLabel.StyleController = this._layout;
            this._messageLabel.TabIndex = 2;
            this._messageLabel.Text = "Нет данных";
            // 
            // _layout
            // 
            this._layout.AllowCustomization = false;
            this._layout.Controls.Add(this._schemesPanel);
            this._layout.Controls.Add(this._messageLabel);
            this._layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layout.Location = new System.Drawing.Point(0, 0);
            this._layout.Name = "_layout";
            this._layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(849, 454, 650, 400);
            this._layout.Root = this._rootGroup;
            this._layout.Size = new System.Drawing.Size(573, 370);
            this._layout.TabIndex = 3;
            this._layout.Text = "layoutControl1";
            // 
            // _rootGroup
            // 
            this._rootGroup.CustomizationFormText = "Root";
            this._rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._rootGroup.GroupBordersVisible = false;
            this._rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._listLayoutGroup});
            this._rootGroup.Name = "Root";
            this._rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._rootGroup.Size = new System.Drawing.Size(573, 370);
            this._rootGroup.Text = "gg";
            this._rootGroup.TextVisible = false;
            // 
            // _listLayoutGroup
            // 
            this._listLayoutGroup.CustomizationFormText = "_listLayoutGroup";
            this._listLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._listLayoutItem,
            this._messageLayoutItem});
            this._listLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this._listLayoutGroup.Name = "_listLayoutGroup";
            this._listLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._listLayoutGroup.Size = new System.Drawing.Size(573, 370);
            this._listLayoutGroup.Text = "_listLayoutGroup";
            // 
            // _listLayoutItem
            // 
            this._listLayoutItem.Control = this._schemesPanel;
            this._listLayoutItem.CustomizationFormText = "_listLayoutItem";
            this._listLayoutItem.Location = new System.Drawing.Point(0, 0);
            this._listLayoutItem.Name = "_listLayoutItem";
            this._listLayoutItem.Size = new System.Drawing.Size(567, 329);
            this._listLayoutItem.Text = "_listLayoutItem";
            this._listLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this._listLayoutItem.TextVisible = false;
            // 
            // _messageLayoutItem
            // 
            this._messageLayoutItem.Control = this._messageLabel;
            this._messageLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this._messageLayoutItem.CustomizationFormText = "_messageLayoutItem";
            this._messageLayoutItem.FillControlToClientArea = false;
            this._messageLayoutItem.Location = new System.Drawing.Point(0, 329);
            this._messageLayoutItem.Name = "_messageLayoutItem";
            this._messageLayoutItem.Size = new System.Drawing.Size(567, 17);
            this._messageLayoutItem.Text = "_messageLayoutItem";
            this._messageLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this._messageLayoutItem.TextVisible = false;
            this._messageLayoutItem.TrimClientAreaToControl = false;
            // 
            // LoadSchemesStartElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._layout);
            this.Name = "LoadSchemesStartElement";
            this.Size = new System.Drawing.Size(573, 370);
            this.Load += new System.EventHandler(this.LoadSchemesStartElement_Load);
            this._schemesPanel.ResumeLayout(false);
            this._schemesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._schemesLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._messageContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layout)).EndInit();
            this._layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._listLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._listLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._messageLayoutItem)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private LayoutControl _schemesLayout;
        private LayoutControlGroup _messageContainer;
        /// <summary>
        /// Scroll container that receives the Top-docked scheme controls at runtime, on top of
        /// _schemesLayout.
        /// </summary>
        private CustomXtraScrollableControl _schemesPanel;
        private LabelControl _messageLabel;
        private LayoutControl _layout;
        private LayoutControlGroup _rootGroup;
        private LayoutControlGroup _listLayoutGroup;
        private LayoutControlItem _listLayoutItem;
        private LayoutControlItem _messageLayoutItem;

        #endregion
    }
}
