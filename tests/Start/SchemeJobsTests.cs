using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DryIoc;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.SchemeItems;
using Xunit;
using static Tests.Start.StartupTests;

namespace Tests.Start
{
    /// <summary>The main window's scheme commands, clicked in the running program (its file menu's items).</summary>
    public class SchemeJobsTests
    {
        // ---- steps run in the program's domain, one a tick; each returns true once done ----

        private static int step, startStage;
        private static Guid first, saved;
        private static Guid[] savedRoots;

        private static bool Run(MainForm window, params Func<MainForm, bool>[] steps)
        {
            if (steps[step](window))
                ProgramRun.Note("step", ++step);
            return step == steps.Length;
        }

        private static bool NewSchemeOnStartForm(MainForm window, string name)
        {
            StartForm startForm = Application.OpenForms.OfType<StartForm>().FirstOrDefault();
            if (startStage == 0 && startForm != null && startForm.Visible)
            {
                Field<SimpleButton>(Descendants(startForm).OfType<MainStartElement>().Single(), "btnNewScheme").PerformClick();
                startStage = 1;
            }
            else if (startStage == 1 && startForm != null && Descendants(startForm).OfType<NewSchemeStartElement>().Any())
            {
                NewSchemeStartElement named = Descendants(startForm).OfType<NewSchemeStartElement>().First();
                Field<TextEdit>(named, "teNewScheme").Text = name;
                Field<SimpleButton>(named, "btNext").PerformClick();
                startStage = 2;
            }
            return startStage == 2 && startForm == null && CurrentScheme?.Caption == name;
        }

        /// <summary>Clicks a menu item from the message loop (the dialogs it opens are answered by later steps).</summary>
        private static bool Click(MainForm window, string item) => Click(window, () => Field<BarItem>(window, item));

        private static bool Click(MainForm window, Func<BarItem> item)
        {
            window.BeginInvoke(() => item().PerformClick());
            return true;
        }

        private static bool NameTheScheme(string name)
        {
            SchemeRenameForm dialog = Application.OpenForms.OfType<SchemeRenameForm>().FirstOrDefault(f => f.Visible);
            if (dialog == null)
                return false;
            Field<TextEdit>(dialog, "textEdit1").Text = name;
            Field<SimpleButton>(dialog, "saveBtn").PerformClick();
            return true;
        }

        /// <summary>Waits for the condition; a question meanwhile (save the changed scheme?) is answered no.</summary>
        private static bool Until(Func<bool> condition)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Concat(new[] { Form.ActiveForm }).Where(f => f != null && f.GetType().Name == "MessageBoxForm").ToList())
                box.DialogResult = DialogResult.No;
            return condition();
        }

        private static bool Stored(Guid scheme) => ((AutoGRAPHShell.SchemeStorage.ISchemeStorage)typeof(MainForm).Assembly.GetType("AppState").GetProperty("SchemeStorage").GetValue(null)).Exists(scheme);

        private static bool Listed(Guid scheme) => ((AutoGRAPHShell.UI.Classes.GlobalSettings)ProgramRun.State("AppSettings")).includedSchemes.Any(s => s.GUID == scheme);

        private static bool Remember(Guid scheme)
        {
            first = scheme;
            return true;
        }

        private static AutoGRAPHShell.Classes.Elements[] Trees()
        {
            var scheme = (AutoGRAPHShell.Classes.ElementsContainerBase)ProgramRun.State("AppSettings");
            return new[] { scheme.Devices, scheme.GeoFences, scheme.Drivers, scheme.Implements, scheme.Tasks };
        }

        /// <summary>Each element tree holds its root group only, first.</summary>
        private static bool OnlyRootGroups() => Trees().All(t => t.Nodes.Length == 1 && t.Nodes[0].Type == AGInterfaces.GroupNodeType.Group
            && t.Nodes[0].Name == AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RootGroup);

        /// <summary>The trees' root groups are the ones of the scheme saved (read back from its storage, not made anew).</summary>
        private static bool SavedRootGroups() => OnlyRootGroups() && Trees().Select(t => t.Nodes[0].GUID).SequenceEqual(savedRoots);

        private static bool OpenOnStartForm(Guid scheme)
        {
            StartForm startForm = Application.OpenForms.OfType<StartForm>().FirstOrDefault(f => f.Visible);
            MainStartElement main = startForm == null ? null : Descendants(startForm).OfType<MainStartElement>().FirstOrDefault();
            if (main == null)
                return false;
            ListBoxControl list = Field<ListBoxControl>(main, "lbSchemes");
            list.SelectedItem = list.Items.Cast<AGScheme>().Single(s => s.GUID == scheme);
            Field<SimpleButton>(main, "btnOpen").PerformClick();
            return true;
        }

        /// <summary>The event log window, shown by its view item, lists the message the shell logged on loading the scheme.</summary>
        private static bool EventLogShows(string message)
        {
            Form log = Application.OpenForms.OfType<AutoGRAPHShell.UI.EventLog.EventLogForm>().FirstOrDefault(f => f.Visible);
            var grid = log == null ? null : Descendants(log).OfType<DevExpress.XtraGrid.GridControl>().FirstOrDefault();
            return grid?.DataSource is System.Collections.IEnumerable rows
                && rows.Cast<AutoGRAPHShell.Classes.LogMessage>().Any(r => r.Message.Contains(message));
        }

        /// <summary>The recovery window lists the backups of the scheme that saving wrote; it is closed (as is the message that there are none).</summary>
        private static bool RecoveryListsTheBackups()
        {
            Form noBackups = Application.OpenForms.Cast<Form>().Concat(new[] { Form.ActiveForm }).FirstOrDefault(f => f != null && f.Visible && f.GetType().Name == "MessageBoxForm");
            if (noBackups != null)
            {
                noBackups.DialogResult = DialogResult.OK;
                return Note("recovery", false);
            }
            var form = Application.OpenForms.OfType<AutoGRAPHShell.UI.SchemeRecovery.SchemeRecoveryForm>().FirstOrDefault(f => f.Visible);
            if (form == null)
                return false;
            string[] listed = Field<ListBoxControl>(form, "fileList").Items.Cast<AutoGRAPHShell.UI.SchemeRecovery.SchemeBackupItem>().Select(i => i.File).ToArray();
            form.Close();
            string backups = Path.Combine(AutoGRAPHShell.Classes.GlobalSettings.backupsFolder, CurrentScheme.GUID.ToString());
            return Note("recovery", listed.Length == 1 && listed.SequenceEqual(Directory.GetFiles(backups)));
        }

        private static void Check(Func<Form, bool> driver)
        {
            var seen = ProgramRun.Run(driver);
            Assert.False(seen.ContainsKey("driver.error"), seen.ContainsKey("driver.error") ? seen["driver.error"] + " after step " + (seen.ContainsKey("step") ? seen["step"] : 0) : null);
            Assert.Equal(true, seen["ok"]);
        }

        private static bool Note(string job, bool ok)
        {
            ProgramRun.Note(job, ok);
            return true;
        }

        // ---- the jobs, one after another in one run of the program (Mono runs Windows Forms in one domain of a process only) ----

        private static bool JobsDriver(Form w) => Run((MainForm)w,
            m => NewSchemeOnStartForm(m, "Startup scheme") && StartupTests.NoteStart(m),
            m => Remember(CurrentScheme.GUID),
            // new: another, empty scheme (the changed one is not saved: the question is answered no)
            m => Click(m, "newDesktopItem"),
            m => Until(() => CurrentScheme != null && CurrentScheme.GUID != first),
            m => Note("new", !Stored(CurrentScheme.GUID) && OnlyRootGroups()),
            // save: a scheme not stored yet asks for its name
            m => Click(m, "saveDesktopItem"),
            m => NameTheScheme("Saved"),
            m => Until(() => !CurrentScheme.WasModified && CurrentScheme.Caption == "Saved"),
            m => Note("save", Stored(CurrentScheme.GUID) && Listed(CurrentScheme.GUID)) && Remember(saved = CurrentScheme.GUID)
                && (savedRoots = Trees().Select(t => t.Nodes[0].GUID).ToArray()) != null,
            // save as: a copy under another name and id
            m => Click(m, "deleteDesktopItem"),
            m => NameTheScheme("Copy"),
            m => Until(() => CurrentScheme.Caption == "Copy" && !CurrentScheme.WasModified),
            m => Note("saveAs", CurrentScheme.GUID != first && Stored(CurrentScheme.GUID) && Stored(first) && Listed(first)) && Remember(CurrentScheme.GUID),
            // the scheme menu lists both stored schemes, the current one checked
            m => Note("menu", Field<BarSubItem>(m, "helpMenuItem").ItemLinks.Select(l => l.Item).OfType<BarCheckItem>()
                .Count(i => i.Tag is AGScheme scheme && Stored(scheme.GUID) && i.Checked == (scheme.GUID == first)) == 2),
            // close: the stored scheme stays, an empty one is shown
            m => Click(m, "closeFileItem"),
            m => Until(() => CurrentScheme != null && CurrentScheme.GUID != first),
            m => Note("close", CurrentScheme.IsEmpty && !Stored(CurrentScheme.GUID) && Stored(first)),
            // open from the scheme menu: the scheme saved first, its element trees read back (the empty scheme closes without a question)
            m => Click(m, () => Field<BarSubItem>(m, "helpMenuItem").ItemLinks.Select(l => l.Item).First(i => i.Tag is AGScheme scheme && scheme.GUID == saved)),
            m => Until(() => CurrentScheme?.GUID == saved && Trees().All(t => t.Nodes.Length > 0)),
            m => Note("openFromMenu", CurrentScheme.Caption == "Saved" && SavedRootGroups()),
            // open from the start form's list (the sync item shows the start form): the copy
            m => Click(m, "helpContentsItem"),
            m => OpenOnStartForm(first),
            m => Until(() => CurrentScheme?.GUID == first && Trees().All(t => t.Nodes.Length > 0) && !Application.OpenForms.OfType<StartForm>().Any(f => f.Visible)),
            m => Note("openFromStartForm", CurrentScheme.Caption == "Copy" && SavedRootGroups()),
            m => (Field<BarCheckItem>(m, "eventLogCheckItem").Checked = true),
            m => Note("eventLog", EventLogShows("Loading the scheme " + first)),
            // recovery: the file menu's item shows the backup the save as wrote
            m => Click(m, "schemeRecoveryItem"),
            m => RecoveryListsTheBackups(),
            // recent: the scheme opened from the start form leads the recently used ones, and the scheme menu marks it so
            m => Note("recent", m.RecentlyUsedSchemes.FirstOrDefault() == first && SchemeMenuLinks(m).Count(l => l.MostRecentlyUsed) == 1
                && SchemeMenuLinks(m).Single(l => l.MostRecentlyUsed).Item.Tag is AGScheme recent && recent.GUID == first),
            // download: the file menu's download item, its alert answered (continue: the server's version as it is), takes
            // the scheme's revision on the server into the local scheme store
            m => ServerHoldsARenamedRevision(m, "Renamed on the server", -1),
            m => Click(m, "schemeSyncDownloadItem"),
            m => AnswerAlert("continueButton"),
            m => Note("syncDownload", SchemeItems.GetSchemeLastRevision(first) == 1
                && SchemeStoreInfoHelper.CreateFrom(SchemeItems.GetInfoContent(first)).Caption.IndividualCaption == "Renamed on the server"),
            // update: the scheme saved again (its element files), the server holding its next revision, the alert's Update merges
            // the two: the local element files are read as the synchronizer reads them and the server's revision is taken
            m => Click(m, "saveDesktopItem"),
            m => ServerHoldsARenamedRevision(m, "Renamed again", 1),
            m => Click(m, "schemeSyncDownloadItem"),
            m => AnswerAlert("updateButton"),
            m => Note("syncUpdate", SchemeItems.GetSchemeLastRevision(first) == 2 && SchemeItems.GetLocalItems(first).OfType<ElementsStoreSync>().Any()
                && SchemeStoreInfoHelper.CreateFrom(SchemeItems.GetInfoContent(first)).Caption.IndividualCaption == "Renamed again"),
            // export: the current scheme's files are written, as an archive, to the file named in the save dialog
            m => Click(m, "exportReportItem"),
            m => AnswerFileDialog(m, exported = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile), "export.scheme")),
            m => Until(() => File.Exists(exported)),
            m => { using (var zip = Ionic.Zip.ZipFile.Read(exported)) return Note("export", zip.EntryFileNames.Contains(first + ".xml")); },
            // upload: the upload window, signed in at the server stand-in, sends the scheme's files to the user's folder there
            m => Click(m, "scanDevicesItem"),
            m => OnUploadWindow(w =>
            {
                Field<DevExpress.XtraEditors.MRUEdit>(w, "mruHost").Text = "127.0.0.1";
                Field<DevExpress.XtraEditors.MRUEdit>(w, "mruLogin").Text = "operator";
                Field<TextEdit>(w, "txbPassword").Text = "pa55word";
                Field<SimpleButton>(w, "m_btnConnect").PerformClick();
                return true;
            }),
            m => UploadOrGiveUp(),
            m => uploadFailed || Until(() => UserFiles().Any(f => f.StartsWith("Схемы пользователя/") && f.EndsWith("/" + first + ".xml"))),
            m => Note("upload", !uploadFailed && UserFiles().Any(f => f.EndsWith("/" + first + ".info"))),
            // delete: once the question is answered OK the current scheme leaves the storage and stays open as changed (to be saved anew)
            m => Click(m, "renameDesktopItem"),
            m => Answer(DialogResult.OK),
            m => Until(() => !Stored(first)),
            m => Note("delete", CurrentScheme.GUID == first && CurrentScheme.WasModified));

        private static string exported;

        /// <summary>Once the upload window shows, the step (false: again at the next tick).</summary>
        private static bool OnUploadWindow(Func<Form, bool> step)
        {
            Form window = Application.OpenForms.OfType<AutoGRAPHShell.UI.SyncServer.UploadSchema>().FirstOrDefault(f => f.Visible);
            return window != null && step(window);
        }

        private static bool uploadFailed;

        /// <summary>Once the window lists the user, OK sends the scheme; an error shown instead is answered and the window cancelled.</summary>
        private static bool UploadOrGiveUp() => OnUploadWindow(w =>
        {
            Form error = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            if (error != null)
            {
                error.DialogResult = DialogResult.OK;
                Field<SimpleButton>(w, "m_btnCancel").PerformClick();
                return uploadFailed = true;
            }
            SimpleButton ok = Field<SimpleButton>(w, "m_btnUploadScheme");
            bool listed = ok.Enabled;
            if (listed)
                ok.PerformClick();
            return listed;
        });

        /// <summary>The files of the user's folder on the server stand-in.</summary>
        private static string[] UserFiles() => DataLoader.DataLoaderFactory.Create(DataLoader.ServerVersion.v5, "127.0.0.1", 2230, "operator", "pa55word", false)
            .GetFileList("operator").Items.Select(i => i.FileName).ToArray();

        private static ISchemeItemsStorage SchemeItems => AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<ISchemeItemsStorage>();

        /// <summary>
        /// The scheme's connection names the server stand-in on this machine (as the scheme's server window saves it), where
        /// another user put the scheme's files as an upload sends them and its info, renamed (the next revision; the shell has
        /// taken the one given).
        /// </summary>
        private static bool ServerHoldsARenamedRevision(MainForm window, string caption, int localRevision)
        {
            SchemeServerInfoCrypt.SaveDataToFile(first, new RecentConnectionInfo { Host = "127.0.0.1", Login = "operator", Password = "pa55word" });
            window.UpdateSchemeUpdatesMenuState(true);
            ISchemeLoader loader = new DataLoaderCreator(new AccessTokenRepository())
                .Create(new ServerV5 { Address = new NetServerAddress("127.0.0.1", 2231) }, UserCredentialsCreator.CreateUserCredentials(false, "other", "pw", false), 5000).GetSchemeLoader();
            SchemeStoreInfo info = SchemeStoreInfoHelper.CreateFrom(SchemeItems.GetInfoContent(first));
            info.Caption = new AGInterfaces.StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = caption };
            var header = new MemoryStream();
            new Polenter.Serialization.SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize(info, header);
            SchemeInfo onServer = loader.GetSchemeList(null).Schemes.FirstOrDefault(s => s.Id == first);
            var transaction = onServer == null ? loader.BeginTransaction(first) : loader.BeginTransaction(onServer);
            transaction.AddScheme(System.Text.Encoding.UTF8.GetString(header.ToArray()));
            transaction.AddItems(SchemeItems.GetSchemeItemsForUpload(first), null);
            return transaction.Commit() == SchemeAccessResult.OK && SchemeItems.GetSchemeLastRevision(first) == localRevision;
        }

        /// <summary>Presses the button of the main window's alert.</summary>
        private static bool AnswerAlert(string button)
        {
            var alert = Application.OpenForms.OfType<DevExpress.XtraBars.Alerter.AlertForm>().SelectMany(Descendants).OfType<AutoGRAPHShell.UI.Controls.SchemeUpdatedNotificationControl>().FirstOrDefault();
            if (alert == null)
                return false;
            Field<SimpleButton>(alert, button).PerformClick();
            return true;
        }

        private static IEnumerable<BarItemLink> SchemeMenuLinks(MainForm window) => Field<BarSubItem>(window, "helpMenuItem").ItemLinks.Where(l => l.Item.Tag is AGScheme);

        /// <summary>Answers the message box shown.</summary>
        private static bool Answer(DialogResult answer)
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            if (box != null)
                box.DialogResult = answer;
            return box != null;
        }

        /// <summary>Names the file in the main window's save dialog (Mono's own dialog form) and confirms it.</summary>
        private static bool AnswerFileDialog(MainForm window, string file)
        {
            SaveFileDialog dialog = Field<SaveFileDialog>(window, "saveSchemeFileDialog");
            if (!(Field<Form>(dialog, "form") is Form form) || !form.Visible)
                return false;
            Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
            Field<Button>(dialog, "openSaveButton").PerformClick();
            return true;
        }

        internal static readonly Lazy<Dictionary<string, object>> Seen = new Lazy<Dictionary<string, object>>(() => ProgramRun.Run(JobsDriver));

        private static void Check(string job)
        {
            Assert.False(Seen.Value.ContainsKey("driver.error"), Seen.Value.ContainsKey("driver.error") ? Seen.Value["driver.error"] + " after step " + (Seen.Value.ContainsKey("step") ? Seen.Value["step"] : 0) : null);
            Assert.Equal(true, Seen.Value[job]);
        }

        [Fact]
        public void NewMakesAnotherEmptyScheme() => Check("new");

        [Fact]
        public void SaveStoresTheNewSchemeUnderTheNameGiven() => Check("save");

        [Fact]
        public void SaveAsStoresACopyBesideTheScheme() => Check("saveAs");

        [Fact]
        public void TheSchemeMenuListsTheStoredSchemesWithTheCurrentOneChecked() => Check("menu");

        [Fact]
        public void CloseLeavesTheStoredSchemeForAnEmptyOne() => Check("close");

        [Fact]
        public void TheSchemeMenuOpensAStoredSchemeWithItsElementTrees() => Check("openFromMenu");

        [Fact]
        public void TheStartFormOpensAStoredSchemeFromItsList() => Check("openFromStartForm");

        [Fact]
        public void TheEventLogWindowShowsTheShellsMessages() => Check("eventLog");

        [Fact]
        public void RecoveryListsTheBackupSavingWrote() => Check("recovery");

        [Fact]
        public void OpeningASchemeMakesItTheRecentOneTheSchemeMenuMarks() => Check("recent");

        [Fact]
        public void TheDownloadItemTakesTheSchemesRevisionFromTheServer() => Check("syncDownload");

        [Fact]
        public void TheAlertsUpdateMergesTheServersRevisionWithTheSavedScheme() => Check("syncUpdate");

        [Fact]
        public void ExportWritesTheCurrentSchemesArchiveToTheFileChosen() => Check("export");

        [Fact]
        public void UploadSendsTheSchemesFilesToTheUsersFolderOnTheServer() => Check("upload");

        [Fact]
        public void DeleteRemovesTheCurrentSchemeFromTheStorage() => Check("delete");
    }
}
