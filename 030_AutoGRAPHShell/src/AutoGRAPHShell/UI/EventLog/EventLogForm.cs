/*
 * Shows the program log as a tab in a DevExpress tabbed document view inside a dialog-style form.
 * On Load it creates one EventLogControl captioned with the log title, adds it as a tab that
 * cannot be closed or floated, and translates it; on Shown it scrolls that log to its end. The tab
 * context menu gets a show-in-folder command, only when the click hits a document, and an
 * open-file command, both placed above the menu's existing items. TimeSelectedEventArgs carries a
 * time span for a time-selection event.
 */
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Customization;

namespace AutoGRAPHShell.UI.EventLog
{
    public class TimeSelectedEventArgs : EventArgs
    {
        private readonly TimeSpan time;
        public TimeSpan Time
        {
            get { return time; }
        }

        public TimeSelectedEventArgs(TimeSpan time)
        {
            this.time = time;
        }
    }

    public partial class EventLogForm : XtraForm
    {

        /// <summary>
        /// Caption of the single log tab created in Load.
        /// </summary>
        [Translatable] public string str_ProgramLog = StringResolver.Decode("", 63213);
        /// <summary>
        /// Menu captions used by TabbedView_PopupMenuShowing.
        /// </summary>
        [Translatable] public string str_ShowFileInFolder = StringResolver.Decode("", 59320);
        [Translatable] public string str_OpenFile = StringResolver.Decode("", 60809);

        public EventLogForm()
        {
            InitializeComponent();
        }

        private void EventLogForm_Load(object e, EventArgs f)
        {
            eventLogControl = new EventLogControl(str_ProgramLog, null);
            BaseDocument x = tabbedView.AddDocument(eventLogControl);
            x.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            x.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;

            // Translation runs after the control is added as a document.
            TranslateExtendersUi.TranslateForm(eventLogControl);
        }

        private void EventLogForm_Shown(object e, EventArgs f)
        {
            // Shown follows Load, so eventLogControl has already been created here.
            eventLogControl.ScrollToEnd();
        }

        private void TabbedView_PopupMenuShowing(object e, PopupMenuShowingEventArgs f)
        {
            List<DXMenuItem> itms = new List<DXMenuItem>();
            var document = f.HitInfo.Document;
            if (document != null)
            {
                CommandMenuItem op = new CommandMenuItem(str_ShowFileInFolder);
                op.Click += ShowFileInFolderClick;
                itms.Add(op);
            }

            CommandMenuItem op2 = new CommandMenuItem(str_OpenFile);
            op2.Click += OpenFileClick;
            itms.Add(op2);

            // Inserting each item at its own index keeps the added commands in list order ahead of
            // the menu's existing items.
            var j = 0;
            while (j < itms.Count)
            {
                ((DXSubMenuItem) f.Menu).Items.Insert(j, itms[j]);
                j++;
            }

            // After the inserts, the item at index itms.Count is the first one that was already in
            // the menu, so starting a group there divides it from the added commands.
            var item = ((DXSubMenuItem) f.Menu).Items[itms.Count];
            if (item != null)
            {
                item.BeginGroup = true;
            }
        }

        private void ShowFileInFolderClick(object e, EventArgs f)
        {
            EventLogControl activelog = null;
            // If no tab is active, or the active tab's control is not an EventLogControl, the
            // click does nothing.
            var x = tabbedView.Documents.FirstOrDefault(y => y.IsActive);
            var logForm = x?.Control;
            if (logForm != null)
            {
                activelog = logForm as EventLogControl;
            }

            if (activelog == null) return;

            activelog.ShowFile();
        }

        private void OnTimeSelected(object e, TimeSelectedEventArgs f)
        {
        }

        /// <summary>
        /// Wires one document manager to one tabbed view with a single document group, turns off
        /// docking, floating, pinning, animation and the document selector, and hooks the Load,
        /// Shown and popup menu handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var dockingContainer1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer();
            this.documentGroup = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup(this.components);
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this;
            this.documentManager.View = this.tabbedView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView});
            // 
            // tabbedView
            // 
            this.tabbedView.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[] {
            this.documentGroup});
            this.tabbedView.DocumentProperties.AllowAnimation = false;
            this.tabbedView.DocumentProperties.AllowDockFill = false;
            this.tabbedView.DocumentProperties.AllowFloat = false;
            this.tabbedView.DocumentProperties.AllowFloatOnDoubleClick = false;
            ((DevExpress.XtraBars.Docking2010.Views.IBaseDocumentProperties)(this.tabbedView.DocumentProperties)).AllowDock = false;
            this.tabbedView.DocumentProperties.ShowInDocumentSelector = false;
            this.tabbedView.DocumentProperties.ShowPinButton = false;
            this.tabbedView.DocumentSelectorProperties.ShowPreview = false;
            this.tabbedView.PopupMenuShowing += TabbedView_PopupMenuShowing;
            this.tabbedView.RootContainer.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] {
            dockingContainer1});
            this.tabbedView.ShowDockGuidesOnPressingShift = DevExpress.Utils.DefaultBoolean.False;
            this.tabbedView.ShowDocumentSelectorMenuOnCtrlAltDownArrow = DevExpress.Utils.DefaultBoolean.False;
            this.tabbedView.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.False;
            dockingContainer1.Element = this.documentGroup;
            // 
            // EventLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 587);
            this.MinimizeBox = false;
            this.Name = "EventLogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program log";
            this.Load += EventLogForm_Load;
            this.Shown += EventLogForm_Shown;
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The document group, manager and view were all created with this.components, so disposing
        /// the container releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private EventLogControl eventLogControl;
        private IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup;
    }
}
