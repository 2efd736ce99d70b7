using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        #region gui related methods
        /// <summary>
        /// enables the grid context menu items and shows the menu
        /// if the right mouse button was pressed
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            if (!e.Button.HasFlag(MouseButtons.Right)) return;
            copyItem.Enabled = addButton2.Enabled;
            // Export and delete only make sense with a selection; the copy item mirrors addButton2
            // because it triggers that button.
            exportBarItem.Enabled = deleteUserBarItem.Enabled = assignedView.SelectedRowsCount > 0;
            gridPopupMenu.ShowPopup(assignedGrid.PointToScreen(e.Location));
        }
        /// <summary>
        /// enables the rights context menu items and shows the menu
        /// if the right mouse button was pressed
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void ShowUserContextMenu(object sender, MouseEventArgs e)
        {
            if (!e.Button.HasFlag(MouseButtons.Right)) return;
            copyUserItem.Enabled = removeButton.Enabled;
            // These items all act on the selected available devices, so they stay disabled without
            // a selection.
            refreshBarItem.Enabled = importBarItem.Enabled = copyBarItem.Enabled = clearAllBarItem.Enabled = availableView.SelectedRowsCount > 0;
            rightsContextMenu.ShowPopup(availableDeviceGrid.PointToScreen(e.Location));
        }
        /// <summary>
        /// copies the selected devices of the matching grid to the clipboard
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void CopySelectedToClipboard(object sender, ItemClickEventArgs e)
        {
            // Only copyBarItem and clearAllBarItem read from the available grid; every other item
            // that reaches this handler copies from the assigned grid.
            var target = e.Item == copyBarItem || e.Item == clearAllBarItem ? availableView : assignedView;
            var selection = target.GetSelectedRows().Select(a => ((DeviceItem)target.GetRow(a)));
            IEnumerable<string> lines;
            // deleteUserBarItem and clearAllBarItem copy device ids only; all other items copy the
            // fuller device detail text.
            if (e.Item == deleteUserBarItem || e.Item == clearAllBarItem)
            {
                lines = selection.Select<DeviceItem, string>(DelegateCache.SharedInstance.FormatDeviceId);
            }
            else
            {
                lines = selection.Select<DeviceItem, string>(DelegateCache.SharedInstance.FormatDeviceDetail);
            }
            // Aggregate without a seed throws on an empty sequence, so this relies on the menu
            // items being enabled only while at least one row is selected. Rows are joined with a
            // bare "\n", so three devices give "a\nb\nc" with no trailing newline.
            Clipboard.SetText(lines.Aggregate((a, b) => string.Format("{0}\n{1}", a, b)));
        }

        /// <summary>
        /// sets the state of the selected available devices
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void ApplyStateToSelected(object sender, ItemClickEventArgs e)
        {
            // Only refreshBarItem sets the state to true; any other item that reaches this handler
            // sets it to false.
            bool state = e.Item == refreshBarItem;
            // The rows are materialized first so that changing State cannot alter the selection
            // while it is being walked.
            var list = availableView.GetSelectedRows().Select(a => (DeviceItem)availableView.GetRow(a)).ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                list[i].State = state;
            }
            // The grid must be refreshed because State is changed on the row objects directly,
            // which the view does not pick up on its own.
            availableDeviceGrid.RefreshDataSource();
            // Changing any state counts as a pending change, so the add button is enabled even
            // when the selection was empty.
            addButton.Enabled = true;
        }
        /// <summary>
        /// performs a click on the remove button
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments (unused)</param>
        private void OnSecondaryButtonClick(object sender, ItemClickEventArgs e)
        {
            removeButton.PerformClick();
        }
        /// <summary>
        /// performs a click on the second add button
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments (unused)</param>
        private void OnPrimaryButtonClick(object sender, ItemClickEventArgs e)
        {
            addButton2.PerformClick();
        }

        /// <summary>
        /// Event handler that prevents collapsing of users without a parent login
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event args</param>
        private void HandleBeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            var l = userTree.GetDataRecordByNode(e.Node) as UserItem;
            // Nodes for users with no parent login stay expanded; nodes whose record is not a
            // UserItem can still collapse.
            if (l != null && string.IsNullOrEmpty(l.ParentLogin)) e.CanCollapse = false;
        }
        #endregion
        #region UserManager related methods
        /// <summary>
        /// initializes the device user matrix form with the users and the element map and shows it
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments (unused)</param>
        private void ShowUserMatrixDialog(object sender, EventArgs e)
        {
            // The form is disposed when the dialog closes because ShowDialog does not dispose it.
            using (var form = new DeviceUserMatrix())
            {
                // The form is translated before its data is set, so the strings are localized when
                // the dialog opens.
                shellProvider.TranslateForm(form);
                form.Users = usersByLogin;
                form.ElementInfos = BuildElementMap();
                form.ShowDialog(this);
            }
        }
        /// <summary>
        /// called when someone presses a key while the input text box for a username is active and blocks the '@' character
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void BlockAtSignInput(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled drops the '@' only for typed input; text pasted into the box
            // is not filtered by this handler.
            e.Handled = e.KeyChar == '@';
        }
        /// <summary>
        /// handles the event when someone wants to know more about this plugin
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void ShowVersionInfo(object sender, EventArgs e)
        {
            var builder = new StringBuilder();
            // The version line shows selectedLogin as the value.
            builder.AppendLine(string.Concat(StrVersion, ": ", selectedLogin));
            builder.AppendLine(string.Concat(StrSupportCompression, ": ", (dataLoader.Capabilities.HasFlag(UserRights.CompressionSupport) ? StrYes : StrNo)));
            builder.AppendLine(string.Concat(StrSupportProperties, ": ", (dataLoader.Capabilities.HasFlag(UserRights.SupportsProperties) ? StrYes : StrNo)));
            builder.AppendLine(string.Concat(StrSupportKeepAlive, ": ", (dataLoader.Capabilities.HasFlag(UserRights.SupportsKeepAlive) ? StrYes : StrNo)));
            XtraMessageBox.Show(builder.ToString());
        }
        /// <summary>
        /// called when a key is pressed. Used to check if enter is pressed so the response text box doesn't need a submit button
        /// as it can be done by pressing enter
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void HandleEnterKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter submits by pressing the generate button, so its enabled state and handler
                // still decide whether anything happens.
                generateButton.PerformClick();
            }
        }
        /// <summary>
        /// called when the selection of the radio box for update file retrieval method changes and loads the file list accordingly
        /// </summary>
        /// <param name="sender">sender of the event (unused)</param>
        /// <param name="e">event arguments</param>
        private void OnFileSourceChanging(object sender, ChangingEventArgs e)
        {
            // Changes made while ControlState is false are ignored, so setting the radio value
            // from code does not reload the list.
            if (!ControlState) return;
            // The file list is loaded for the new value because the edit value has not been
            // committed yet during Changing.
            FileSource state = (FileSource)e.NewValue;
            LoadFileList(state);
            // Applying is only available when the source is an executable file.
            applyButton.Enabled = state == FileSource.ExecutableFile;
        }
        #endregion

        #region on close of the instance
        /// <summary>
        /// called when the dialog is closed. Used for disposing used resources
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
        #endregion
    }
}
