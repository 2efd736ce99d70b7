/*
 * Builds the explorer form's icon sets and status list, maps server nodes to their display state,
 * and handles refresh requests and refresh failures. Tree icons go into an image collection under
 * name keys, so that code such as FillStatusItems can ask GetImageIndex for a position by name.
 * BuildNodeLookup turns the shell's server nodes into a map from ID to ExplorerItemState, the same
 * shape FindNode reads from itemStateById, and ApplyNodeInfo copies such a state onto a device
 * file list. Refresh events can arrive off the UI thread and are moved onto it before any control
 * is touched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Appends six images to imageCollection: server, server with tick, server with cross, then
        /// the same three for a user. Each position in the collection follows this order.
        /// </summary>
        private void BuildStatusImages()
        {
            ImageCollection il = imageCollection;
            Size sz = il.ImageSize;
            Bitmap tick = new Icon(Resources.ExplorerServer, sz).ToBitmap();
            Bitmap tickUser = new Icon(Resources.ExplorerUser, sz).ToBitmap();
            Bitmap ok = new Icon(Resources.ExplorerTick, sz).ToBitmap();
            Bitmap cross = new Icon(Resources.ExplorerCross, sz).ToBitmap();
            // The overlays are copies of the base bitmap, so tick and tickUser stay unmarked. The
            // tick or cross is drawn unscaled at the top-left corner, where it covers the same
            // area as the base icon because all icons use the collection's ImageSize.
            Bitmap okServer = (Bitmap) tick.Clone();
            using (Graphics g = Graphics.FromImage(okServer)) g.DrawImageUnscaled(ok, Point.Empty);
            Bitmap okUser = (Bitmap) tickUser.Clone();
            using (Graphics g = Graphics.FromImage(okUser)) g.DrawImageUnscaled(ok, Point.Empty);
            Bitmap badServer = (Bitmap) tick.Clone();
            using (Graphics g = Graphics.FromImage(badServer)) g.DrawImageUnscaled(cross, Point.Empty);
            Bitmap badUser = (Bitmap) tickUser.Clone();
            using (Graphics g = Graphics.FromImage(badUser)) g.DrawImageUnscaled(cross, Point.Empty);
            il.AddImage(tick);
            il.AddImage(okServer);
            il.AddImage(badServer);
            il.AddImage(tickUser);
            il.AddImage(okUser);
            il.AddImage(badUser);
        }

        /// <summary>
        /// The recorded indexes count from 0. They match the collection positions only when il
        /// holds no images beforehand, and the registration order here must stay the same as the
        /// add order.
        /// </summary>
        private void AddTreeImages(ImageCollection il)
        {
            int index = 0;
            Size sz = il.ImageSize;

            il.AddImage(new Icon(Resources.ExplorerServers, sz).ToBitmap(), nameof(Resources.ExplorerServers));
            RegisterImageIndex(nameof(Resources.ExplorerServers), index++);
            il.AddImage(new Icon(Resources.ExplorerServer, sz).ToBitmap(), nameof(Resources.ExplorerServer));
            RegisterImageIndex(nameof(Resources.ExplorerServer), index++);
            il.AddImage(new Icon(Resources.ExplorerUser, sz).ToBitmap(), nameof(Resources.ExplorerUser));
            RegisterImageIndex(nameof(Resources.ExplorerUser), index++);
            il.AddImage(new Icon(Resources.ExplorerDevice, sz).ToBitmap(), nameof(Resources.ExplorerDevice));
            RegisterImageIndex(nameof(Resources.ExplorerDevice), index++);
            il.AddImage(new Icon(Resources.ExplorerFolder, sz).ToBitmap(), nameof(Resources.ExplorerFolder));
            RegisterImageIndex(nameof(Resources.ExplorerFolder), index++);
            il.AddImage(new Icon(Resources.ExplorerFile, sz).ToBitmap(), nameof(Resources.ExplorerFile));
            RegisterImageIndex(nameof(Resources.ExplorerFile), index++);
            il.AddImage(new Icon(Resources.ExplorerTick, sz).ToBitmap(), nameof(Resources.ExplorerTick));
            RegisterImageIndex(nameof(Resources.ExplorerTick), index++);
            il.AddImage(new Icon(Resources.ExplorerWarning, sz).ToBitmap(), nameof(Resources.ExplorerWarning));
            RegisterImageIndex(nameof(Resources.ExplorerWarning), index++);

            // The palette comes from layoutControl's current look and feel in the normal state, so
            // the status colours follow the skin that is active when this runs.
            ISvgPaletteProvider palette = SvgPaletteHelper.GetSvgPalette(layoutControl.LookAndFeel, ObjectState.Normal);

            il.AddImage(new SvgBitmap(Resources.StatusRed).Render(palette), nameof(Resources.StatusRed));
            RegisterImageIndex(nameof(Resources.StatusRed), index++);
            il.AddImage(new SvgBitmap(Resources.StatusGreen).Render(palette), nameof(Resources.StatusGreen));
            RegisterImageIndex(nameof(Resources.StatusGreen), index++);
            il.AddImage(new SvgBitmap(Resources.StatusGrey).Render(palette), nameof(Resources.StatusGrey));
            RegisterImageIndex(nameof(Resources.StatusGrey), index++);
        }

        /// <summary>
        /// Each entry's caption comes from GetFileSizeStatusText and falls back to the enum member
        /// name when that call returns false. Items are appended and the list is not cleared first.
        /// The first entry carries a null value.
        /// </summary>
        private void FillStatusItems()
        {
            if (!GetFileSizeStatusText((FileSizeStatus) 100, out string caption))
            {
                caption = ((FileSizeStatus) 100).ToString();
            }

            statusComboBox.Items.Add(caption, null, GetImageIndex(nameof(Resources.StatusGreen)));

            FileSizeStatus fs = (FileSizeStatus) 100;
            if (!GetFileSizeStatusText(fs, out caption))
            {
                caption = fs.ToString();
            }

            statusComboBox.Items.Add(caption, fs, GetImageIndex(nameof(Resources.StatusGreen)));

            fs = FileSizeStatus.Off;
            if (!GetFileSizeStatusText(fs, out caption))
            {
                caption = fs.ToString();
            }

            statusComboBox.Items.Add(caption, fs, GetImageIndex(nameof(Resources.StatusGrey)));

            fs = FileSizeStatus.Smallest;
            if (!GetFileSizeStatusText(fs, out caption))
            {
                caption = fs.ToString();
            }

            statusComboBox.Items.Add(caption, fs, GetImageIndex(nameof(Resources.StatusRed)));
        }

        /// <summary>
        /// Appends the bracketed shortcut key names to each tooltip. The verbatim strings contain a
        /// line break, so the shortcut shows on its own line, except on the refresh button.
        /// </summary>
        private void SetButtonTooltips()
        {
            forwardButton.ToolTip += $@"
[{Keys.Alt} {Keys.Left}]";

            moveForwardButton.ToolTip += $@"
[{Keys.Alt} {Keys.Right}]";

            backButton.ToolTip += $@"
[{Keys.Alt} {Keys.Up}]";

            refreshButton.ToolTip += $@"[{Keys.F5}]";
        }

        /// <summary>
        /// Returns null when there is no shell, when the shell returns no nodes, or when no node
        /// passes the filters. A caller therefore gets one null for all of these cases and never an
        /// empty map.
        /// </summary>
        private Dictionary<int, ExplorerItemState> BuildNodeLookup()
        {
            GroupOrElementInfo[] nodes = autoGraphShell?.GetElementNodes(ElementType.Server, default(Guid), true);

            IEnumerable<Tuple<int, ExplorerItemState>> servers = nodes?.Where(SelectionFilters.FilterPredicates.cko)
                .Select(ToExplorerItem)
                .Where(SelectionFilters.FilterPredicates.cko);

            if (servers == null)
            {
                return null;
            }

            var result = new Dictionary<int, ExplorerItemState>();

            foreach (var (nodeID, node) in servers)
            {
                // When IDs repeat, the first state seen is kept and later ones are dropped instead
                // of throwing.
                if (!result.ContainsKey(nodeID))
                {
                    result.Add(nodeID, node);
                }
            }

            return result.Any() ? result : null;
        }

        /// <summary>
        /// In design mode the server list and status items are not loaded, so the designer never
        /// reaches the shell.
        /// </summary>
        private void ApplyLocalization(object sender, EventArgs e)
        {
            progressBar.BackColor = BackColor;
            explorerItems.Name = str_Servers;

            if (!DesignMode)
            {
                ShowServerList();
                FillStatusItems();
            }

            // Chained assignment gives every listed item the same caption string.
            backItem.Caption = forAllMenuItem.Caption = forAllSelectItem.Caption = forAllRadioItem.Caption = str_ForAll;
            authenticatedItem.Caption = authenticatedMenuItem.Caption = str_ForAuthenticated;
            newItem.Caption = propertiesItem.Caption = str_ForUnauthenticated;
        }

        private void OnViewRefresh(object sender, EventArgs e)
        {
            ActiveColumnView.RefreshData();
        }

        /// <summary>
        /// Called off the UI thread, it queues ProcessDirectory without waiting and returns at
        /// once. On the UI thread it processes DirectoryDataSource directly.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ProcessDirectory));
                return;
            }

            ProcessNode(DirectoryDataSource);
        }

        /// <summary>
        /// Name is first set from the serial number, so a list with no known state still gets a
        /// label. A non-null state then replaces Name and also sets GroupName and RegNumber.
        /// </summary>
        private void ApplyNodeInfo(DeviceFileList list, ExplorerItemState state)
        {
            list.Name = list.SerialNumber.ToString(StringLookup.cud(13655));

            if (state == null)
            {
                return;
            }

            list.Name = state.Name;
            list.GroupName = state.GroupName;
            list.RegNumber = state.RegNumber;
        }

        /// <summary>
        /// A missing map and an unknown ID both give null.
        /// </summary>
        private ExplorerItemState FindNode(int id)
        {
            if (itemStateById == null)
            {
                return null;
            }

            itemStateById.TryGetValue(id, out ExplorerItemState state);
            return state;
        }

        /// <summary>
        /// Returns -1, the no-image index, for a null key or a name that was never registered.
        /// </summary>
        private int GetImageIndex(string key)
        {
            if (key == null)
            {
                return -1;
            }

            if (indexByKey.TryGetValue(key, out int index))
            {
                return index;
            }

            return -1;
        }

        /// <summary>
        /// Re-enters itself on the UI thread through a blocking Invoke.
        /// </summary>
        private void OnRefreshException(object sender, RefreshExceptionEventArgs e)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(() => OnRefreshException(sender, e)));
                }
                catch (InvalidOperationException)
                {
                    // Invoke fails in this way when the window handle is gone. The exception is
                    // swallowed only when no handle exists and is rethrown otherwise.
                    if (IsHandleCreated)
                    {
                        throw;
                    }
                }

                return;
            }

            // The generic message wraps the exception's own text. It is replaced only for a
            // DataLoaderException with one of the two error codes checked below.
            string message = string.Format(str_UnknownError, e.Exception.Message);

            if (e.Exception is DataLoaderException dataLoaderException)
            {
                ServerErrorCode errorCode = dataLoaderException.ErrorCode;

                if (errorCode == ServerErrorCode.AuthenticationFailed)
                {
                    message = str_AuthError;
                }
                else if (errorCode == ServerErrorCode.CannotConnect)
                {
                    // When no server is selected, the null address is formatted as an empty
                    // string.
                    message = string.Format(str_CannotConnectToServer, GetSelectedServer()?.Address);
                }
            }

            XtraMessageBox.Show(this, message, TranslatedModuleName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
