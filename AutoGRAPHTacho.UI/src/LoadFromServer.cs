/*
 * Shows devices in a tree and, when the form loads, asks every configured server for the script
 * and processing file lists of the devices' serials. Each request runs asynchronously, and its
 * continuation fills in the nodes' files, state, time of the last unsent command and the loader
 * they came through. That update is marshalled to the UI thread with Invoke, and then the
 * request's ManualResetEvent is set. A background task waits on all the events, turns nodes nobody
 * answered for into errors and re-enables the tree. On OK, checked nodes are grouped by their
 * bound loader into download and request sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using DataLoader;
using AGInterfaces.UI;

namespace AutoGRAPHTacho.UI
{
    public partial class LoadFromServer : XtraForm
    {
        readonly AGInterfaces.IAutoGRAPHShell shell;
        IServerLoader[] serverLoaders; // создавателей завадчиков
        /// <summary>
        /// Maps a device serial to the key ID of its tree node; FindNode and every loop over the
        /// devices go through it, so a device absent here is never updated or collected.
        /// </summary>
        private Dictionary<int, Guid> nodeIdsBySerial = new Dictionary<int, Guid>();
        /// <summary>
        /// Holds one event per outstanding file-list request, two for each server that yields a
        /// data loader; WaitForFileLists waits on a snapshot of it.
        /// </summary>
        readonly List<ManualResetEvent> pendingEvents = new List<ManualResetEvent>(); // наблюдаемые события в фоне

        // сгруппированы по загрузчикам
        internal Dictionary<IServerLoader, List<ENode>> downloadNodes;
        /// <summary>
        /// Filled only by okButton_Click and keyed by the loader each node was bound to at that
        /// moment.
        /// </summary>
        internal Dictionary<IServerLoader, List<ENode>> requestNodes;
        ENode[] nodes;

        private IContainer components;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private TreeListColumn nameColumn;
        private TreeListColumn filesColumn;
        private TreeListColumn serialColumn;
        private DevExpress.Utils.ImageCollection images;
        private TreeListColumn downloadColumn;
        public TreeList tree;
        private TreeListColumn requestColumn;
        private RepositoryItemImageComboBox stateImageComboBox;
        private ImageList imageList;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private DevExpress.Utils.ToolTipController toolTipController;
        private TreeListColumn stateColumn;

        [Translatable]
        public string str_LastFile = "Последний загруженный файл:";
        [Obsolete("Используй конструктор с параметрами. Этот для переводов", true)]
        public LoadFromServer()
        {
            // With this constructor shell stays null, so LogBackgroundError returns without
            // logging.
            InitializeComponent();
        }
        public LoadFromServer(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            nodeIdsBySerial = new Dictionary<int, Guid>();
            pendingEvents = new List<ManualResetEvent>();
            str_LastFile = "Последний загруженный файл:";
            InitializeComponent();
            // shell is set only after InitializeComponent. The form casts it to
            // AGInterfaces.UI.IAutoGRAPHShell to reach ProxyProvider, so that cast throws unless
            // the provider also implements that interface.
            shell = shellProvider;
        }
        /// <summary>
        /// Проверка закрытия элементов, что не получится закрыть корневые элементы дерева у devexpress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LoadFromServer_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // Only nodes that have a parent may collapse, so root nodes stay open; with
            // ExpandToLevel(1) in RefreshTree, the first level is always visible.
            e.CanCollapse = e.Node.ParentNode != null;
        }
        /// <summary>
        /// Загрузка списка файлов с сервера
        /// </summary>
        void LoadFromServer_Load(object sender, EventArgs e)
        {
            // в режиме дизайнера не подгружать с сервера списки файлов
            if (DesignMode)
                return;

            // серийники устройств
            var serials = nodes
                .Where(node => node.Serial.HasValue)
                .Select(node => node.Serial.Value)
                .Distinct()
                .ToArray();

            // Drops events from an earlier load so that WaitForFileLists waits only on this
            // round's requests.
            pendingEvents.Clear();

            // сбросим состояние узлов перед запросом к серверу
            foreach (var pair in nodeIdsBySerial)
            {
                // Every node goes back to Unknown with no loader, so a node that no server answers
                // for ends as Error in RefreshTree and cannot be submitted through a stale loader.
                ENode nodeData = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
                nodeData.State = NodeState.Unknown;
                nodeData.viaLoader = null;
            }
            tree.RefreshDataSource();
            // The tree stays disabled until RefreshTree re-enables it after every request has
            // finished.
            tree.Enabled = false;

            // запрашиваем с серверов файлы модуля
            var loaders = serverLoaders;
            for (int i = 0; i < loaders.Length; i++)
            {
                IServerLoader serverLoader = loaders[i];

                // A server whose data loader cannot be created is skipped and adds no events, so
                // the wait does not hang on it.
                IDataLoader dataLoader = LoaderHelper.CreateDataLoader(serverLoader.GetServerInfo(), ((AGInterfaces.UI.IAutoGRAPHShell)shell).ProxyProvider);
                if (dataLoader == null)
                    continue;

                // подключить и получить список файлов
                var scriptsLoaded = new ManualResetEvent(false);
                scriptsLoaded.Reset();
                // Each event is registered before its request starts, and WaitForFileLists is
                // started only after the loop, so its snapshot includes every event.
                pendingEvents.Add(scriptsLoaded);
                var processingLoaded = new ManualResetEvent(false);
                processingLoaded.Reset();
                pendingEvents.Add(processingLoaded);

                // запросим список файлов сценариев
                dataLoader
                    .GetFileListAsync(serials, FileSource.Scripts)
                    .ContinueWith(task => OnScriptFilesLoaded(serverLoader, task, scriptsLoaded));

                // запросим список файлов обработок
                dataLoader
                    .GetFileListAsync(serials, FileSource.Processing)
                    .ContinueWith(task => OnProcessingFilesLoaded(serverLoader, task, processingLoaded));
            }

            // дождемся ответов всех серверов
            Task.Factory.StartNew(WaitForFileLists);
        }

        /// <summary>
        /// Обработка полученного списка файлов обработок
        /// </summary>
        /// <param name="serverLoader"></param>
        /// <param name="fileListTask"></param>
        /// <param name="doneEvent"></param>
        private void OnProcessingFilesLoaded(IServerLoader serverLoader, Task<Dictionary<int, GetFileListResult>> fileListTask, ManualResetEvent doneEvent)
        {
            // On a failed request the nodes keep their current data, but the event is still set so
            // that the shared wait can complete.
            if (fileListTask.IsFaulted)
            {
                LogBackgroundError(fileListTask.Exception);
                doneEvent.Set();
                return;
            }

            // Invoke blocks this continuation until the UI thread has applied the update, so
            // doneEvent is set only after the nodes have changed.
            Invoke(new Action(() =>
            {
                foreach (var fileKVP in fileListTask.Result)
                {
                    var currENode = FindNode(fileKVP.Key);
                    // Only items whose extension equals MainPanel.es, ignoring case, count as
                    // processing files; a null Items list yields an empty array.
                    var processingFiles = fileKVP.Value.Items?.Where(fileItem => string.Compare(Path.GetExtension(fileItem.FileName), MainPanel.es, true) == 0).ToArray() ?? new ResponseFileItem[0];
                    // Only entries whose Source is Processing are replaced, and entries merged by
                    // the script callback are kept, so the two callbacks may finish in either
                    // order. For example, 3 script and 2 processing entries plus 1 new processing
                    // file become 3 script and 1 processing entry.
                    currENode.Files = (currENode.Files ?? new ResponseFileItem[0]).Where(fileItem => fileItem.Source != FileSource.Processing).Concat(processingFiles).ToArray();
                    // Takes the newest Modified among processing files, converted to local time,
                    // or null if there are none. With files at 10:00 and 12:00 UTC the result is
                    // 12:00 UTC in local time. The request cell becomes checkable only while this
                    // value is null.
                    currENode.LastUnsentCommand = processingFiles.Any() ? processingFiles.OrderByDescending(fileItem => fileItem.Modified).First().Modified.ToLocalTime() : (DateTime?)null;
                    currENode.viaLoader = serverLoader;
                }
            }));

            doneEvent.Set();
        }
        /// <summary>
        /// Обработка полученного списка файлов сценариев
        /// </summary>
        /// <param name="serverLoader"></param>
        /// <param name="nextTask"></param>
        /// <param name="doneEvent"></param>
        private void OnScriptFilesLoaded(IServerLoader serverLoader, Task<Dictionary<int, GetFileListResult>> nextTask, ManualResetEvent doneEvent)
        {
            // A failed script request leaves the node Unknown, so RefreshTree later marks it
            // Error.
            if (nextTask.IsFaulted)
            {
                LogBackgroundError(nextTask.Exception);
                doneEvent.Set();
                return;
            }

            // The device list comes from the same server through a second data loader, called
            // synchronously on this continuation thread. Any failure is swallowed and leaves the
            // set empty, so no extra devices get bound.
            HashSet<int> hashSet = new HashSet<int>();
            try
            {
                var dataLoader = LoaderHelper.CreateDataLoader(serverLoader.GetServerInfo(), ((AGInterfaces.UI.IAutoGRAPHShell)shell).ProxyProvider);
                hashSet = dataLoader.GetDeviceList(null).Items;
                if (hashSet == null)
                {
                    hashSet = new HashSet<int>();
                }
            }
            catch { }

            Invoke(new Action(() =>
            {
                foreach (var fileKVP in nextTask.Result)
                {
                    var currENode = FindNode(fileKVP.Key);
                    var scriptFiles = fileKVP.Value.Items?.Where(fileItem => string.Compare(Path.GetExtension(fileItem.FileName), MainPanel.et, true) == 0).ToArray() ?? new ResponseFileItem[0];
                    // Keeps the 30 files with the greatest names, then restores ascending order;
                    // with 45 script files, the 15 with the smallest names are dropped.
                    scriptFiles = scriptFiles.OrderByDescending(fileItem => fileItem.FileName).Take(30).OrderBy(fileItem => fileItem.FileName).ToArray();
                    currENode.Files = (currENode.Files ?? new ResponseFileItem[0]).Where(fileItem => fileItem.Source != FileSource.Scripts).Concat(scriptFiles).ToArray();
                    // A node is Ready only when at least one script file came back; an answered
                    // node with none becomes Error, which disables its download checkbox.
                    currENode.State = scriptFiles.Any() ? NodeState.Ready : NodeState.Error;
                    // Set without condition, so when several servers report the same serial, the
                    // callback that runs last decides the loader.
                    currENode.viaLoader = serverLoader;
                }

                // устройства, доступные на этом сервере, но еще не привязанные, привязываются к нему
                foreach (var serial in hashSet)
                {
                    var currENode = FindNode(serial);
                    // Binds a device this server lists but that no loader has claimed yet; serials
                    // missing from nodeIdsBySerial give null and are skipped.
                    if (currENode != null && currENode.viaLoader == null && hashSet.Contains(currENode.Serial.Value))
                    {
                        currENode.viaLoader = serverLoader;
                    }
                }
            }));

            doneEvent.Set();
        }
        /// <summary>
        /// Если возникла ошибка при запросе списка файлов
        /// </summary>
        /// <param name="exception"></param>
        private void LogBackgroundError(AggregateException exception)
        {
            // Without a shell, errors from background requests are dropped silently.
            if (this.shell == null) return;

            // Only the first inner exception is logged, or a bare message if there is none.
            var innerException = exception.InnerExceptions.FirstOrDefault();
            if (innerException != null)
            {
                shell.Logger.LogError("Error on background thread", innerException);
            }
            else
            {
                shell.Logger.LogError("Error on background thread");
            }
        }
        /// <summary>
        /// Настройка поведения в ячейке 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_GetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            TreeListNode node = e.Node;
            if (node == null)
                return;

            // данные по ноду
            var nodeData = tree.GetDataRecordByNode(e.Node) as ENode;
            if (nodeData == null)
                return;

            // The download cell is a checkbox only for Ready nodes; otherwise a disabled hyperlink
            // editor with blank text keeps the cell empty and impossible to activate. A new
            // repository item is created on every call.
            if (e.Column == downloadColumn)
            {
                if (nodeData.State == NodeState.Ready)
                {
                    e.RepositoryItem = new RepositoryItemCheckEdit();
                }
                else
                {
                    // чтобы нельзя было сделать его активным
                    e.RepositoryItem = new RepositoryItemHyperLinkEdit()
                    {
                        Enabled = false
                    };
                    e.RepositoryItem.CustomDisplayText += new CustomDisplayTextEventHandler((editor, args) => { args.DisplayText = string.Empty; });
                }
            }
            else if (e.Column == requestColumn)
            {
                DateTime? lastCommand = nodeData.LastUnsentCommand;

                // The request cell can be checked only when no unsent command exists and a server
                // is bound; otherwise it is blank, and tree_CustomDrawNodeCell draws an icon where
                // a command is pending.
                if (lastCommand == null && nodeData.viaLoader != null)
                {
                    e.RepositoryItem = new RepositoryItemCheckEdit();
                }
                else
                {
                    // чтобы нельзя было сделать его активным
                    e.RepositoryItem = new RepositoryItemHyperLinkEdit()
                    {
                        Enabled = false
                    };
                    e.RepositoryItem.CustomDisplayText += new CustomDisplayTextEventHandler((editor, args) => { args.DisplayText = string.Empty; });
                }
            }
        }
        /// <summary>
        /// Отрисовка значка неотправленного запроса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column != this.requestColumn)
                return;
            if (e.Node == null)
                return;

            // данные по ноду
            ENode nodeData = this.tree.GetDataRecordByNode(e.Node) as ENode;
            if (nodeData == null)
                return;
            if (nodeData.LastUnsentCommand == null)
                return;

            // Uses the third image of the collection, centred horizontally and aligned to the top
            // of the cell; Handled stops default drawing of the blank editor over it.
            Image image = images.Images[2];
            e.Graphics.DrawImageUnscaled(image, e.Bounds.Left + (e.Bounds.Width - image.Width) / 2, e.Bounds.Top);
            e.Handled = true;
        }
        /// <summary>
        /// Сбор отмеченных узлов по загрузчикам
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Both dictionaries are recreated on each click, so pressing OK again replaces the
            // earlier grouping.
            downloadNodes = new Dictionary<IServerLoader, List<ENode>>();
            requestNodes = new Dictionary<IServerLoader, List<ENode>>();

            // пройтись по всем и составить словарь по использованным загрузчикам, это для запроса на обработки или сценарии
            foreach (var pair in nodeIdsBySerial)
            {
                var nodeData = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
                if (nodeData == null)
                    continue;
                if (nodeData.Serial == null)
                    continue;
                // Checked nodes with no bound loader are left out, because there is no server to
                // group them under.
                if (nodeData.viaLoader == null)
                    continue;
                // Download needs both Ready state and the check mark, while request needs only the
                // check mark; a node can appear in both dictionaries.
                if (nodeData.State == NodeState.Ready && nodeData.IsDownload)
                {
                    if (!downloadNodes.ContainsKey(nodeData.viaLoader))
                        downloadNodes.Add(nodeData.viaLoader, new List<ENode>());
                    downloadNodes[nodeData.viaLoader].Add(nodeData);
                }
                if (!nodeData.IsRequest)
                    continue;

                if (!requestNodes.ContainsKey(nodeData.viaLoader))
                    requestNodes.Add(nodeData.viaLoader, new List<ENode>());
                requestNodes[nodeData.viaLoader].Add(nodeData);
            }
        }
        /// <summary>
        /// Resolves serial to key ID, then to tree node, then to ENode, returning null if any step
        /// finds nothing.
        /// </summary>
        ENode FindNode(int serial)
        {
            if (!nodeIdsBySerial.ContainsKey(serial))
                return null;
            Guid id = nodeIdsBySerial[serial];
            TreeListNode node = tree.FindNodeByKeyID(id);
            if (node == null)
                return null;
            return tree.GetDataRecordByNode(node) as ENode;
        }

        /// <summary>
        /// Вывод подсказки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_MouseMove(object sender, MouseEventArgs e)
        {
            string hint = "";

            // данные по ноду
            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);

            if (hitInfo == null || hitInfo.Node == null)
            {
                toolTipController.HideHint();
                return;
            }
            ENode nodeData = tree.GetDataRecordByNode(hitInfo.Node) as ENode;
            if (nodeData == null)
            {
                toolTipController.HideHint();
                return;
            }

            // Over the files column the hint names the newest script file (MainPanel.et) by
            // Modified time; over the request column it names the newest processing file
            // (MainPanel.es).
            if (hitInfo.Column == filesColumn)
            {
                if (nodeData.Files != null)
                {
                    var lastFile = nodeData.Files.Where(
                        (fileItem => (string.Compare(Path.GetExtension(fileItem.FileName), MainPanel.et, true) == 0))
                        ).OrderByDescending(fileItem => fileItem.Modified).FirstOrDefault();

                    if (lastFile != null)
                    {
                        hint = str_LastFile + Environment.NewLine + lastFile.FileName + ", loaded "
                            + lastFile.Modified.ToLocalTime().ToString("yyyy.MM.dd HH:mm:ss") + Environment.NewLine;
                    }
                }
            }
            else if (hitInfo.Column == requestColumn)
            {
                if (nodeData.Files != null)
                {
                    var lastFile = nodeData.Files.Where(
                        (fileItem => (string.Compare(Path.GetExtension(fileItem.FileName), MainPanel.es, true) == 0))
                        ).OrderByDescending(fileItem => fileItem.Modified).FirstOrDefault();

                    if (lastFile != null)
                    {
                        hint = str_LastFile + Environment.NewLine + lastFile.FileName + ", loaded "
                            + lastFile.Modified.ToLocalTime().ToString("yyyy.MM.dd HH:mm:ss") + Environment.NewLine;
                    }
                }
            }

            // An empty hint hides the tooltip, so moving onto another column or a node without
            // matching files clears it.
            if (!string.IsNullOrEmpty(hint))
            {
                toolTipController.ShowHint(hint, nodeData.Name, tree.PointToScreen(e.Location));
            }
            else
            {
                toolTipController.HideHint();
            }
        }
        /// <summary>
        /// Очистка ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs on a pool thread because the callbacks need the UI thread for Invoke, and waiting
        /// on the UI thread would deadlock them.
        /// </summary>
        private void WaitForFileLists()
        {
            // ждем ответов на все запросы списков файлов, затем обновляем дерево в UI
            WaitHandle[] handles = pendingEvents.ToArray();
            // WaitAll rejects an empty array, so when no server produced a loader the wait is
            // skipped and the tree is refreshed at once.
            if (handles.Length > 0)
                WaitHandle.WaitAll(handles);
            // The events are disposed once all are set; pendingEvents keeps the references until
            // the next load clears it.
            foreach (var handle in handles)
                handle.Dispose();
            Invoke(new Action(RefreshTree));
        }
        private void RefreshTree()
        {
            // Setting the source to null and back makes the tree re-read the ENode properties the
            // callbacks changed.
            var dataSource = this.tree.DataSource;

            foreach (var pair in nodeIdsBySerial)
            {
                var nodeData = tree.GetDataRecordByNode(tree.FindNodeByKeyID(pair.Value)) as ENode;
                // Nodes still Unknown had no successful script response from any server, so they
                // become Error and cannot be downloaded.
                if (nodeData != null && nodeData.State == NodeState.Unknown)
                {
                    nodeData.State = NodeState.Error;
                }
            }

            this.tree.DataSource = null;
            this.tree.DataSource = dataSource;
            tree.ExpandToLevel(1);

            this.tree.InvalidateNodes();
            // OK, Cancel and the tree are all enabled here, only after every file list has been
            // handled.
            okButton.Enabled = cancelButton.Enabled = true;
            this.tree.Enabled = true;
            this.tree.Refresh();
        }
    }
}
