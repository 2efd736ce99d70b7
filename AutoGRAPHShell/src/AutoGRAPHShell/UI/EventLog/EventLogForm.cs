/*
 * Shows the program log in a tabbed document view and lets the user open saved .txt or .log files
 * beside it, each in its own tab. On load the form adds one program-log tab that can't be closed
 * or floated. Opening the tab context menu puts an "open file" item at the top, plus "show file in
 * folder" when the menu is over a document. Those items then act on the active tab or create new
 * ones. Menu and tab captions come from the public translatable string fields and are read when
 * they are used.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

#endregion

namespace AutoGRAPHShell.UI.EventLog
{
    /// <summary>
    /// Carries the time an event log control reports as selected. The value is fixed when the
    /// object is constructed.
    /// </summary>
    public class TimeSelectedEventArgs : EventArgs
    {
        private readonly TimeSpan _time;

        public TimeSpan Time
        {
            get
            {
                return _time;
            }
        }

        public TimeSelectedEventArgs(TimeSpan time)
        {
            _time = time;
        }
    }
    
    public partial class EventLogForm : DevExpress.XtraEditors.XtraForm
    {
        private EventLogControl _aguc;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private TabbedView tabbedView1;
        private DocumentGroup documentGroup1;

        /// <summary>
        /// English defaults. The menu items and the program-log tab read these fields when they are
        /// built, so a value set before load or before the menu opens is the one shown.
        /// </summary>
        [TranslatableAttribute]
        public string str_ProgramLog = "Program Log";

        [TranslatableAttribute]
        public string str_ShowFileInFolder = "Show File In Folder";

        [TranslatableAttribute]
        public string str_OpenFile = "Open File";

        public EventLogForm()
        {
            InitializeComponent();
        }

        private void EventLogForm_Load(object sender, EventArgs e)
        {
            // Built at load rather than in the constructor, so the program-log caption is read
            // only after the form's string fields can have been changed.
            _aguc = new EventLogControl(str_ProgramLog, null);
            TranslateExtendersUi.TranslateForm(_aguc);
            var document = tabbedView1.AddDocument(_aguc);
            // With close and float both off, the program log always stays docked in the view.
            document.Properties.AllowClose = DefaultBoolean.False;
            document.Properties.AllowFloat = DefaultBoolean.False;
        }

        private void EventLogControl_Click(object sender, EventArgs e)
        {
            _aguc.ScrollToEnd();
        }

        private void tabbedView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var _contextMenuItems = new List<DXMenuItem>();

            var doc = e.HitInfo.Document as BaseDocument;
            // The "show file" item is offered only when the menu is over a document. It then acts
            // on whichever tab is active.
            if (doc != null)
            {
                _contextMenuItems.Add(new CommandMenuItem(str_ShowFileInFolder));
                _contextMenuItems[0].Click += ShowFile_DocumentTab;
            }

            var item = new CommandMenuItem(str_OpenFile);
            item.Click += OpenFileNextSave_DocumentTab;
            _contextMenuItems.Add(item);

            // Inserting at index i puts the added items at the top of the menu, in list order,
            // ahead of the menu's own items.
            for (var i = 0; i < _contextMenuItems.Count; i++)
                e.Menu.Items.Insert(i, _contextMenuItems[i]);

            // The item at this index is the first of the menu's own items, and BeginGroup gives it
            // a separator from the added ones.
            var menuItem = e.Menu.Items[_contextMenuItems.Count];
            if (menuItem != null)
                menuItem.BeginGroup = true;
        }

        private void ShowFile_DocumentTab(object sender, EventArgs e)
        {
            var eventLogUCs = tabbedView1.Documents.Where(d => d.IsActive);
            // Nothing happens if no tab is active or if the active tab doesn't hold an
            // EventLogControl.
            var eventLogUC = eventLogUCs.FirstOrDefault()?.Control as EventLogControl;
            eventLogUC?.ShowFile();
        }

        private void OpenFileNextSave_DocumentTab(object sender, EventArgs e)
        {
            // Several files can be chosen at once. The filter lists .txt first, then .log.
            var ofd = new OpenFileDialog
            {
                CheckFileExists = true,
                InitialDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Documents\Ag_Localisation"),
                Multiselect = true,
                Filter = @"*.txt|*.txt|*.log|*.log"
            };

            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;

            var fileNames = ofd.FileNames;
            for (var i = 0; i < fileNames.Length; i++)
            {
                var text = fileNames[i];
                // Each chosen file gets its own control and tab, with translation applied before
                // the tab is added.
                var eventLogControl = new EventLogControl(text);
                eventLogControl.TimeSelected += OnEventLogControlOnTimeSelected;
                TranslateExtendersUi.TranslateForm(eventLogControl);
                var document =
                    tabbedView1.AddDocument(eventLogControl) as Document;
                if (document != null)
                {
                    // The tab tooltip shows the full path of the file.
                    document.Tooltip = text;
                }
                // Each file is activated as it is added, so the last chosen file ends up as the
                // visible tab.
                tabbedView1.ActivateDocument(eventLogControl);
            }
        }

        private void OnEventLogControlOnTimeSelected(object sender, TimeSelectedEventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
