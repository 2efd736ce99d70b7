using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using System.IO;
using DevExpress.Data;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        private void ExportPrintableEntries(Extension e)
        {
            if (Arrays == null)
            {
                return;
            }
            int _numberOfCells = bandedView.VisibleColumns.Count * bandedView.RowCount;
            int _limitNumberOfCells = 2000000;
            if (_numberOfCells > _limitNumberOfCells)
            {
                XtraMessageBox.Show(CellOverflow, Error);
                return;
            }
            string _tempFile = Path.GetTempPath();
            string _fileName = Path.Combine(_tempFile, DateTime.Now.ToString(@"yyyyMMddHHmmssfff") + @".pdf");
            bandedView.CustomUnboundColumnData += new CustomColumnDataEventHandler(GetCustomColumnValue);
            foreach (GridColumn _column in bandedView.Columns)
            {
                if (bandedView.VisibleColumns.Contains(_column))
                {
                    _column.UnboundType = UnboundColumnType.Object;
                }
            }
            PrintingSystem _ps = new PrintingSystem();
            _ps.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink _pcl = new PrintableComponentLink(_ps)
            {
                Component = EntriesGrid2
            };
            if (AppState.PageSettingsBytes != null)
            {
                try
                {
                    using (MemoryStream _ms = new MemoryStream(AppState.PageSettingsBytes))
                    {
                        _ps.PageSettings.RestoreFromStream(_ms);
                    }
                }
                catch
                {
                    ConfigurePrintLayout(_pcl);
                }
            }
            else
            {
                ConfigurePrintLayout(_pcl);
            }
            _pcl.CreateMarginalHeaderArea += new CreateAreaEventHandler(CreateHeaderArea);
            _pcl.CreateMarginalFooterArea += new CreateAreaEventHandler(CreateFooterArea);
            _pcl.CreateDocument();
            try
            {
                _pcl.Export(e, _fileName, this);
                using (MemoryStream _ms = new MemoryStream())
                {
                    _ps.PageSettings.SaveToStream(_ms);
                    AppState.PageSettingsBytes = _ms.ToArray();
                }
            }
            catch (Exception) { }
            bandedView.CustomUnboundColumnData -= new CustomColumnDataEventHandler(GetCustomColumnValue);
        }

        private static void ConfigurePrintLayout(LinkBase pcl)
        {
            pcl.Landscape = true;
            pcl.Margins = new Margins(5, 5, 70, 40);
            pcl.PaperKind = PaperKind.A4;
        }

        private void CreateHeaderArea(object sender, CreateAreaEventArgs e)
        {
            if (ContextGuid == Guid.Empty)
            {
                return;
            }
            string currentDeviceInfo = Shell.GetCurrentDeviceInfo(ContextGuid);
            PrintableComponentLink _link = sender as PrintableComponentLink;
            if (_link == null)
            {
                return;
            }
            string _header = $"{str_EntriesList} {DateTime.Now.ToString()}{Environment.NewLine}{currentDeviceInfo}";
            _link.SetMarginalHeaderArea(e, _header, null);
        }

        private void CreateFooterArea(object sender, CreateAreaEventArgs e)
        {
            (sender as PrintableComponentLink)?.SetMarginalFooterArea(e, $"{strPage} [Page #] {strOf} [Pages #]");
        }

        private void SplitSelectedFile(object sender, ItemClickEventArgs e)
        {
            if (EntryKeys == null || Timestamps == null)
            {
                return;
            }
            object _focusedRow = bandedView.GetFocusedRow();
            if (_focusedRow == null)
            {
                _focusedRow = -1;
            }
            int _focusedRowId = (int)_focusedRow;
            if (_focusedRowId < 0)
            {
                return;
            }
            FileItem _fileItem = GetFileItem(_focusedRowId);
            if (_fileItem == null)
            {
                return;
            }
            if (!_fileItem.start.HasValue || !_fileItem.end.HasValue)
            {
                return;
            }
            string _fileName = Path.GetFileNameWithoutExtension(_fileItem.fileName);
            string _extension = Path.GetExtension(_fileItem.fileName);
            if (string.IsNullOrWhiteSpace(_fileName))
            {
                return;
            }
            string _namePrefix = _fileName.Split(new[] { '-' })[0];
            int _entryId = GetEntryIndex(_focusedRowId);
            if (_entryId < 0)
            {
                return;
            }
            string _startTime = null;
            int _startRowId = _focusedRowId - _entryId;
            if (_startRowId >= 0 && _startRowId < Timestamps.Length)
            {
                DateTime _startDate = TimeZoneInfo.ConvertTimeFromUtc(Timestamps[_startRowId], DeviceTimeZone);
                _startTime = string.Format("{0} {1}", _namePrefix, _startDate.ToString(@"dd.MM.yyyy HH:mm:ss.fff"));
            }
            DateTime _splitDate = TimeZoneInfo.ConvertTimeFromUtc(Timestamps[_focusedRowId], DeviceTimeZone);
            string _splitTime = string.Format("{0} {1}", _namePrefix, _splitDate.ToString(@"dd.MM.yyyy HH:mm:ss.fff"));
            SplitIntoForm _dataSplitter = new SplitIntoForm(_startTime, _splitTime);
            Shell.TranslateForm(_dataSplitter);
            if (_dataSplitter.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (!_dataSplitter.CreateFile1 && !_dataSplitter.CreateFile2)
            {
                return;
            }
            string _conditionalFileName1 = _dataSplitter.FileName1 + _extension;
            if (_dataSplitter.CreateFile1 && ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).FileExists(_fileItem.dataBaseGuid, ContextGuid, _conditionalFileName1))
            {
                string question = string.Format("{0}{1}{2}", _conditionalFileName1, Environment.NewLine, FileOverwriteQuestion);
                if (XtraMessageBox.Show(this, question, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            string _conditionalFileName2 = _dataSplitter.FileName2 + _extension;
            if (_dataSplitter.CreateFile2 && ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).FileExists(_fileItem.dataBaseGuid, ContextGuid, _conditionalFileName2))
            {
                string _filePresenceQuestion = string.Format("{0}{1}{2}", _conditionalFileName2, Environment.NewLine, FileOverwriteQuestion);
                if (XtraMessageBox.Show(this, _filePresenceQuestion, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).SplitFile(_fileItem.dataBaseGuid, ContextGuid, _fileItem.fileName, _entryId, _dataSplitter.CreateFile1 ? _conditionalFileName1 : null, _dataSplitter.CreateFile2 ? _conditionalFileName2 : null);
        }

        private void SaveSelectedEntries(object sender, ItemClickEventArgs e)
        {
            int? serialNumber = Shell.GetSerialNumber(ContextGuid);
            if (!serialNumber.HasValue)
            {
                return;
            }
            int loserId = GetSelectedSourceIndex();
            FileItem _fileItem = GetFileItem(loserId);
            if (_fileItem == null)
            {
                return;
            }
            string _extension = Path.GetExtension(_fileItem.fileName);
            DateTime _absoluteFileStart = TimeZoneInfo.ConvertTimeFromUtc(Timestamps[loserId], DeviceTimeZone);
            SaveEntriesForm _fileNameForm = new SaveEntriesForm(string.Format("S/N {0} {1}", serialNumber.ToString(), _absoluteFileStart.ToString("F")));
            Shell.TranslateForm(_fileNameForm);
            if (_fileNameForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            string _dataFileName = _fileNameForm.FileName + _extension;
            Dictionary<string, int[]> _chosenEndsOfFiles = BuildSelectedEntryMap();
            if (!_chosenEndsOfFiles.Any())
            {
                return;
            }
            ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).SaveEntriesToFile(_fileItem.dataBaseGuid, ContextGuid, _chosenEndsOfFiles, _dataFileName);
        }

        private int GetSelectedSourceIndex()
        {
            int[] _loserId = (int[])EntriesGrid2.DataSource;
            return _loserId[bandedView.GetSelectedRows().First()];
        }

        private void EraseSelectedEntries(object sender, ItemClickEventArgs e)
        {
            int _focusedRowId = GetSelectedSourceIndex();
            FileItem _fileItem = GetFileItem(_focusedRowId);
            if (_fileItem == null)
            {
                return;
            }
            Dictionary<string, int[]> _filesToEraseList = BuildSelectedEntryMap();
            if (!_filesToEraseList.Any())
            {
                return;
            }
            ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).EraseItem(_fileItem.dataBaseGuid, ContextGuid, _filesToEraseList);
        }

        private Dictionary<string, int[]> BuildSelectedEntryMap()
        {
            int[] _selectedIds = bandedView.GetSelectedRows();
            if (_selectedIds == null || _selectedIds.Length == 0)
            {
                return new Dictionary<string, int[]>(0);
            }
            int[] _sourceIds = (int[])EntriesGrid2.DataSource;
            Dictionary<FileItem, List<int>> _fileNameToChosenEnd = new Dictionary<FileItem, List<int>>();
            for (int fileItemNumber = 0; fileItemNumber < _selectedIds.Length; fileItemNumber++)
            {
                int _rowId = _sourceIds[_selectedIds[fileItemNumber]];
                FileItem _fileItem = GetFileItem(_rowId);
                if (_fileItem == null)
                {
                    continue;
                }
                int _startId = GetEntryIndex(_rowId);
                if (_startId < 0)
                {
                    continue;
                }
                if (_fileNameToChosenEnd.ContainsKey(_fileItem))
                {
                    _fileNameToChosenEnd[_fileItem].Add(_startId);
                }
                else
                {
                    _fileNameToChosenEnd[_fileItem] = new List<int>() { _startId };
                }
            }
            return _fileNameToChosenEnd.ToDictionary(_entry => _entry.Key.fileName, _entry => _entry.Value.ToArray());
        }

        private int GetEntryIndex(int _focusedRowId)
        {
            return (EntryKeys[_focusedRowId] & 16777215) - 1;
        }

        private FileItem GetFileItem(int _focusedRowId)
        {
            return ((FileItem[])FilesGrid.DataSource)[(EntryKeys[_focusedRowId] >> 24) - 1];
        }
    }
}
