/*
 * Handles printing setup, file splitting, saving and erasing for the entries grid of the data
 * viewer. Each grid row handle indexes ColumnIndexes, whose packed value gives both the owning
 * file in fileGrid and the entry's position inside that file; GetFileItem and GetItemIndex decode
 * it, and every action relies on them. Saving and erasing gather the selected rows into a per-file
 * map with BuildEntriesMap, while splitting works on the single focused row. The actual file work
 * is handed to the shell's viewer provider once the user confirms a dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{

    public partial class DataViewerPanel : ModuleControl
    {

        /// <summary>
        /// Sets landscape A4 with Margins(left 5, right 5, top 70, bottom 40) in hundredths of an
        /// inch, so the larger top and bottom margins leave room for the header and footer areas
        /// built below.
        /// </summary>
        private static void ConfigurePageSetup(LinkBase e)
        {
            e.Landscape = true;
            e.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            e.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        // Provide the Header
        private void BuildHeaderArea(object e, CreateAreaEventArgs f)
        {
            // With no device selected the header is left empty, because the title needs the device
            // description.
            if (DeviceGuid == Guid.Empty)
                return;
            string currentDeviceInfo = Shell.GetCurrentDeviceInfo(DeviceGuid);
            // The title joins the entries-list label, the current local time and the device
            // description, separated by decoded strings.
            string FileName = str_EntriesList + StringResolver.Decode("", 57731) + DateTime.Now.ToString() + StringResolver.Decode("", 61303) + currentDeviceInfo;
            // Only a PrintableComponentLink sender gets a header; any other sender is ignored.
            PrintableComponentLink linkToPrintingSystem = e as PrintableComponentLink;
            if (linkToPrintingSystem == null)
                return;
            PrintableComponentLinkExtenders.SetMarginalHeaderArea(linkToPrintingSystem, f, FileName, (string) null);
        }

        // Provide the Footer
        private void BuildFooterArea(object e, CreateAreaEventArgs f)
        {
            PrintableComponentLink linkToPrintingSystem = e as PrintableComponentLink;
            if (linkToPrintingSystem == null)
                return;
            // The footer text is built from the page label and the "of" label joined with decoded
            // strings, and the extender places it in the footer area.
            PrintableComponentLinkExtenders.SetMarginalFooterArea(linkToPrintingSystem, f, strPage + StringResolver.Decode("", 57964) + strOf + StringResolver.Decode("", 60450));
        }

        /// <summary>
        /// File.Split
        /// </summary>
        private void SplitSelectedFile(object e, ItemClickEventArgs f)
        {
            // Both lookup arrays must be loaded, since every index below is resolved through them.
            if (this.ColumnIndexes == null || this.EntryDates == null)
                return;
            object obj1 = this.bandedView.GetFocusedRow();
            // The focused row object is read as an int row handle, and a missing row becomes -1 so
            // the next check exits.
            int index1 = obj1 != null ? (int)obj1 : -1;
            if (index1 < 0)
                return;
            FileItem fileItem = this.GetFileItem(index1);
            if (fileItem == null)
                return;
            // A file can only be split when both its start and end times are known.
            if (!fileItem.start.HasValue || !fileItem.end.HasValue)
                return;
            string str1 = Path.GetFileNameWithoutExtension(fileItem.fileName);
            string extension = Path.GetExtension(fileItem.fileName);
            if (string.IsNullOrWhiteSpace(str1))
                return;
            // The base name is the part before the first '-', so "track-2" gives "track", and both
            // suggested names start from it.
            string str3 = str1.Split(new char[1]{ '-' })[0];
            int index2 = this.GetItemIndex(index1);
            if (index2 < 0)
                return;
            string str4 = (string)null;
            // Subtracting the entry's position inside its file from the row handle gives the
            // handle of that file's first entry. For example, handle 12 at position 5 gives 7,
            // whose date names the first part.
            int index3 = index1 - index2;
            if (index3 >= 0 && index3 < this.EntryDates.Length)
            {
                DateTime startDate = TimeZoneInfo.ConvertTimeFromUtc(this.EntryDates[index3], this.TargetTimeZone);
                str4 = string.Format(StringResolver.Decode("", 60354), (object)str3, (object)startDate.ToString(StringResolver.Decode("", 60630)));
            }
            // The second part is named after the date of the focused entry, which is where the
            // split happens.
            DateTime splitDate = TimeZoneInfo.ConvertTimeFromUtc(this.EntryDates[index1], this.TargetTimeZone);
            string str5 = string.Format(StringResolver.Decode("", 60354), (object)str3, (object)splitDate.ToString(StringResolver.Decode("", 60630)));
            SplitIntoForm splitIntoForm = new SplitIntoForm(str4, str5);
            this.Shell.TranslateForm((ContainerControl)splitIntoForm);
            if (splitIntoForm.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            if (!splitIntoForm.CreateFile1 && !splitIntoForm.CreateFile2)
                return;
            IViewerProvider viewer = (IViewerProvider)((AGInterfaces.IAutoGRAPHShell)this.Shell).Viewer;
            string path1 = splitIntoForm.FileName1 + extension;
            // Each requested output that already exists needs its own Yes before anything is
            // written, and a No to either cancels the whole split.
            if (splitIntoForm.CreateFile1 && viewer.FileExists(fileItem.dataBaseGuid, this.DeviceGuid, path1))
            {
                string message1 = string.Format(StringResolver.Decode("", 59688), (object)path1, (object)Environment.NewLine, (object)FileOverwriteQuestion);
                if (XtraMessageBox.Show((IWin32Window)this, message1, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            string path2 = splitIntoForm.FileName2 + extension;
            if (splitIntoForm.CreateFile2 && viewer.FileExists(fileItem.dataBaseGuid, this.DeviceGuid, path2))
            {
                string message2 = string.Format(StringResolver.Decode("", 59688), (object)path2, (object)Environment.NewLine, (object)FileOverwriteQuestion);
                if (XtraMessageBox.Show((IWin32Window)this, message2, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            // The split position is the entry index inside the file, and an output the user did
            // not request is passed as null.
            viewer.SplitFile(fileItem.dataBaseGuid, this.DeviceGuid, fileItem.fileName, index2, splitIntoForm.CreateFile1 ? path1 : (string)null, splitIntoForm.CreateFile2 ? path2 : (string)null);
        }

        private void SaveEntries(object e, ItemClickEventArgs f)
        {
            // Without a serial number for the device no default file name can be built, so nothing
            // is saved.
            int? nullable1 = ((AGInterfaces.IAutoGRAPHShell) Shell).GetSerialNumber(DeviceGuid);
            if (!nullable1.HasValue)
                return;
            int index = this.GetSelectedPageIndex();
            FileItem fileItem = this.GetFileItem(index);
            if (fileItem == null)
                return;
            string str = Path.GetExtension(fileItem.fileName);
            // The date of the first selected entry, shifted to the target time zone, goes into the
            // suggested file name next to the serial number.
            DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(EntryDates[index], TargetTimeZone);
            SaveEntriesForm saveEntriesForm = new SaveEntriesForm(string.Format(StringResolver.Decode("", 60486), (object) nullable1.ToString(), (object) dateTime.ToString(StringResolver.Decode("", 57623))));
            Shell.TranslateForm((ContainerControl) saveEntriesForm);
            if (saveEntriesForm.ShowDialog((IWin32Window) this) != DialogResult.OK)
                return;
            // The saved file keeps the source file's extension.
            string path1 = saveEntriesForm.FileName + str;
            Dictionary<string, int[]> activeItems = this.BuildEntriesMap();
            if (!activeItems.Any())
                return;
            ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).SaveEntriesToFile(fileItem.dataBaseGuid, DeviceGuid, activeItems, path1);
        }

        /// <summary>
        /// Selected row
        /// </summary>
        private int GetSelectedPageIndex()
        {
            // Maps the first selected grid row through the int[] data source to its row handle,
            // which callers use with GetFileItem and the EntryDates array.
            return ((int[]) this.MainGrid.DataSource)[this.bandedView.GetSelectedRows().First<int>()];
        }

        private void EraseSelectedItem(object e, ItemClickEventArgs f)
        {
            int index = this.GetSelectedPageIndex();
            FileItem fileItem = this.GetFileItem(index);
            if (fileItem == null)
                return;
            // Only entries of the selected rows are erased, grouped per file, and the call is
            // skipped when none resolve.
            Dictionary<string, int[]> activeItems = this.BuildEntriesMap();
            if (!activeItems.Any())
                return;
            ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)this.Shell).Viewer).EraseItem(fileItem.dataBaseGuid, this.DeviceGuid, activeItems);
        }

        /// <returns>Dictionary with fileName as Key, and int[] with all selected row indexes as value</returns>
        private Dictionary<string, int[]> BuildEntriesMap()
        {
            int[] selectedRows = this.bandedView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return new Dictionary<string, int[]>(0);
            int[] dataSource = (int[])this.MainGrid.DataSource;
            // Rows are first grouped by FileItem, so entries from several files can be handled in
            // one call.
            Dictionary<FileItem, List<int>> dictionary = new Dictionary<FileItem, List<int>>();
            for (int index = 0; index < selectedRows.Length; ++index)
            {
                int rowHandle = dataSource[selectedRows[index]];
                FileItem fileItem = this.GetFileItem(rowHandle);
                if (fileItem == null)
                    continue;
                int dataRow = this.GetItemIndex(rowHandle);
                // A negative position means the row has no entry inside a file, so it is skipped.
                if (dataRow < 0)
                    continue;
                if (dictionary.ContainsKey(fileItem))
                    dictionary[fileItem].Add(dataRow);
                else
                    dictionary[fileItem] = new List<int>() { dataRow };
            }
            // The map is rekeyed by file name because the viewer works with names.
            return dictionary.ToDictionary<KeyValuePair<FileItem, List<int>>, string, int[]>(item => item.Key.fileName, item => item.Value.ToArray());
        }

        private int GetItemIndex(int rowHandle)
        {
            // The low 24 bits hold the entry position plus one. For example, 0x02000005 gives 4,
            // and a low part of 0 gives -1, meaning no entry.
            return (ColumnIndexes[rowHandle] & 0x00FFFFFF) - 1;
        }

        private FileItem GetFileItem(int rowHandle)
        {
            // The top 8 bits hold the fileGrid index plus one. For example, 0x02000005 gives file
            // index 1.
            return ((FileItem[])this.fileGrid.DataSource)[(ColumnIndexes[rowHandle] >> 24) - 1];
        }

    }
}
