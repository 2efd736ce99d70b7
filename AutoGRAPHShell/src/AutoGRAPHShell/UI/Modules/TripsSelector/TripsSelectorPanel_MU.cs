/*
 * Drives a grid of trips and its side panels: it exposes the panel's check states to the module,
 * builds tinted icons for implement entries, and rebinds the grid and tree while choosing which
 * trip to focus. RefreshTrips is the main path: it rebuilds the image list, binds the grid source,
 * detaches the focus handler, locates the trip through the two binary searches over sharedTrips,
 * then reattaches the handler and calls UpdateSelectionRange once. The searches assume sharedTrips
 * is ordered by file id and by time. GetRangeStages reads the stage arrays of the focused trip
 * row.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns null when no data row is focused, when rangeName is blank or whitespace, or when
        /// the focused trip's rangeStages has no entry for that name; the grid row handle is mapped
        /// to its data source index before indexing sharedTrips.
        /// </summary>
        internal StageArrays GetRangeStages(string rangeName)
        {
            int focusedRowHandle = bandedGridView.FocusedRowHandle;
            if (!bandedGridView.IsDataRow(focusedRowHandle))
                return null;
            StageArrays sa = null;
            if (!String.IsNullOrWhiteSpace(rangeName))
                sharedTrips[bandedGridView.GetDataSourceRowIndex(focusedRowHandle)].rangeStages.TryGetValue(rangeName, out sa);
            return sa;
        }

        /// <summary>
        /// -1 means no area is chosen, which is reported whenever the collapse option is unchecked,
        /// whatever the list box selection is.
        /// </summary>
        internal int SelectedAreaIndex
        {
            get
            {
                return CollapseItem.Checked
                           ? AreaListBox.SelectedIndex
                           : -1;
            }
        }

        internal bool AutoSelectEnabled
        {
            get { return AutoSelectItem.Checked; }
        }

        internal bool ShowAll
        {
            get { return ShowAllItem.Checked; }
        }

        /// <summary>
        /// One flag per stage list item in list order; only Checked counts, so an Indeterminate
        /// item reads as false. An empty list gives null rather than an empty array.
        /// </summary>
        internal bool[] CheckedStages
        {
            get
            {
                int count = StageCheckList.Items.Count;
                if (count == 0)
                    return null;
                bool[] rangesSelected = new bool[count];
                for (int i = 0; i < count; i++)
                {
                    rangesSelected[i] = StageCheckList.Items[i].CheckState == CheckState.Checked;
                }
                return rangesSelected;
            }
        }

        /// <summary>
        /// Gives each non-null entry an ImageIndex into ImageList by tinting its named icon;
        /// entries of other types, or whose collection or icon name is absent, keep their current
        /// ImageIndex.
        /// </summary>
        private void LoadImages(ImplementInfo[] ImpElements)
        {
            if (ImpElements == null)
                return;
            ImageCollection[] Imc;
            // Only the first collection returned for each element type is searched for icons.
            ImageCollection imImages = (Imc = Shell.GetModuleImages(ElementType.Design)) != null ? Imc[0] : null;
            ImageCollection aaImages = (Imc = Shell.GetModuleImages(ElementType.Aggregate)) != null ? Imc[0] : null;
            ImageCollection sImages = (Imc = Shell.GetModuleImages(ElementType.Calculator)) != null ? Imc[0] : null;

            foreach (ImplementInfo IE in ImpElements.Where(C => C != null))
            {
                ImageCollection MIC;
                switch (IE.Type)
                {
                    case ElementType.Design:
                        MIC = imImages;
                        break;
                    case ElementType.Aggregate:
                        MIC = aaImages;
                        break;
                    case ElementType.Calculator:
                        MIC = sImages;
                        break;
                    default:
                        continue;
                }
                if (MIC == null)
                    continue;

                if (!MIC.Images.TryGetValue(IE.ImageProps.image, out Image min))
                    continue; // иконки с таким именем нету в коллекции - какие-то глюки - скипаем

                lock (min)
                {
                    Bitmap image = new Bitmap(min.Width, min.Height);
                    // The first icon added fixes ImageList's size, so later icons of another size
                    // are fitted to it by the list.
                    if (ImageList.Images.Count == 0)
                        ImageList.ImageSize = min.Size;
                    Graphics gs = Graphics.FromImage(image);
                    var imageAttributes = new ImageAttributes();
                    // The entry's hue is an ARGB integer; the color matrix built from it recolors
                    // the icon as it is drawn onto a fresh bitmap of the same size.
                    imageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(IE.ImageProps.hue)));
                    gs.DrawImage(min, new Rectangle(0, 0, min.Width, min.Height), 0, 0, min.Width, min.Height, GraphicsUnit.Pixel, imageAttributes);
                    imageAttributes.Dispose();
                    gs.Dispose();
                    ImageList.AddImage(image);
                    // The index is taken right after adding, so it points at the bitmap just
                    // appended.
                    IE.ImageIndex = ImageList.Images.Count - 1;
                }
            }
        }

        private void RefreshTrips(bool SelectLastValidTripInfo, ModIndSettings.Position RelUpdPosition, int SelFileID, DateTime SelDateTime, bool SelectSpanHoles, int prevIndex)
        {
            bool TripFound = false, EmptyIndex = true; // признаки найденной поездки
            int RowIndex = -1;

            // Clearing once before both loads makes indices from the second set continue after
            // those of the first.
            ImageList.Clear();
            LoadImages(Implements);
            LoadImages(ImplementsAreaTwo);

            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged; // сгонка выделения из UI сюда будем делать только после всех обсчетов
            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so a throw while binding or
                // selecting still unlocks the grid.
                bandedGridView.BeginUpdate();
                if (DataRowsArray != null) // для режима слияния UI - сначала привязываем источник
                    gridControl.DataSource = DataRowsArray;
                else
                {
                    if (RowArrays != null)
                    {
                        // The grid is bound to the indices 0..n-1, where n is the length of the
                        // first row array, so columns read values by position rather than from row
                        // objects.
                        int vfields = RowArrays.First().Length;
                        int[] ProcessedIndices = new int[vfields];
                        for (int cIndex = 0; cIndex < vfields; cIndex++)
                            ProcessedIndices[cIndex] = cIndex;
                        gridControl.DataSource = ProcessedIndices;
                    }
                    else gridControl.DataSource = null;
                }

                bandedGridView.CollapseAllGroups();
                if (sharedTrips != null)
                {
                    int mId = -1;

                    if (SelectLastValidTripInfo)
                    {
                        // Takes the last trip whose startFileID is not above SelFileID, i.e. the
                        // trip the selected file falls in.
                        mId = FindFileIndex(sharedTrips, SelFileID, PositionType.StateDateTime);
                        if (mId >= 0) // есть поездки из этого файла - из них выбираем нужную
                        {
                            var Trip = sharedTrips[mId];
                            // When the previous selection is the trip just before and ends exactly
                            // where this one starts, the boundary moment belongs to both, so the
                            // previous trip is kept to avoid jumping forward.
                            if (prevIndex >= 0 && prevIndex == mId - 1)
                            {
                                var prevElement = sharedTrips[prevIndex];
                                if (prevElement.timeSpan.endDateTime == Trip.timeSpan.startDateTime)
                                {
                                    mId = prevIndex;
                                    Trip = prevElement;
                                }
                            }
                            if (Trip.timeSpan.startDateTime <= SelDateTime && SelDateTime <= Trip.timeSpan.endDateTime)
                                TripFound = true;
                            else
                            {
                                // Falls back to a time search: the last trip starting at or before
                                // SelDateTime, or trip 0 if all start later.
                                mId = FindTripIndexByTime(sharedTrips, SelDateTime, PositionType.StateDateTime);
                                Trip = sharedTrips[mId];
                                if (Trip.timeSpan.startDateTime <= SelDateTime && SelDateTime <= Trip.timeSpan.endDateTime)
                                    TripFound = true;
                            }
                            // A found trip still counts as not found when RangeStart lies outside
                            // [start, end], or when the range is a single point not at the trip
                            // start.
                            if (TripFound && (RangeStart > Trip.timeSpan.endDateTime
                                              || RangeStart < Trip.timeSpan.startDateTime
                                              || (RangeStart == RangeEnd && RangeEnd != Trip.timeSpan.startDateTime)))
                                TripFound = false;
                            else
                                EmptyIndex = false;
                        }
                    }
                    else if (sharedTrips.Length > 0) // показываем первую либо последнюю поездку
                        mId = RelUpdPosition == ModIndSettings.Position.Start ? 0 : sharedTrips.Length - 1;

                    if (mId >= 0)
                    {
                        // The trip index is used directly as the grid row handle.
                        RowIndex = mId;
                        bandedGridView.ClearSelection();
                        bandedGridView.FocusedRowHandle = RowIndex;
                        bandedGridView.SelectRow(RowIndex);
                    }
                }
            }
            finally
            {
                bandedGridView.EndUpdate();
            }
            // If the grouping editor holds no AreaGrouping value, the tree keeps its current data
            // source.
            if (AreaGroupingBarItem.EditValue is AreaGrouping selected)
            {
                switch (selected)
                {
                    case AreaGrouping.Implement:
                        tripTree.DataSource = Implements;
                        break;

                    case AreaGrouping.Module:
                        tripTree.DataSource = ImplementsAreaTwo;
                        break;

                    default:
                        tripTree.DataSource = null;
                        break;
                }
            }
            // Scrolling is done after EndUpdate so it works on the final layout.
            if (RowIndex >= 0)
                bandedGridView.MakeRowVisible(RowIndex);
            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
            // The handler is reattached before this call, so the selection is pushed out once,
            // with the flags gathered above.
            UpdateSelectionRange(SelectSpanHoles, false, TripFound, SelectLastValidTripInfo, EmptyIndex);
        }

        /// <summary>
        /// Returns -1 only for an empty array. FileID mode gives the first trip whose endFileID is
        /// at least TripIndex, or the last trip if none is. StateDateTime mode gives the last trip
        /// whose startFileID is at most TripIndex, or 0 if none is.
        /// </summary>
        private int FindFileIndex(SharedTripInfo[] TripsData, int TripIndex, PositionType PropertyToCompareWith) // бинарный поиск
        {
            if (TripsData.Length == 0)
                return -1;
            int i = 0, j = TripsData.Length - 1;
            switch (PropertyToCompareWith)
            {
                case PositionType.FileID:
                    while (i < j)
                    {
                        int m = (i + j) >> 1;
                        if (TripIndex <= TripsData[m].endFileID)
                            j = m;
                        else
                            i = m + 1;
                    }
                    break;
                case PositionType.StateDateTime:
                    while (i < j)
                    {
                        // The midpoint is rounded up because i can be set to m; with i=0 and j=1 a
                        // rounded-down m stays 0 and the loop never ends. Example with
                        // startFileIDs 1,4,9 and TripIndex 5: m=1 sets i=1, m=2 sets j=1,
                        // returning 1.
                        int m = (i + j + 1) >> 1;
                        if (TripIndex >= TripsData[m].startFileID)
                            i = m;
                        else
                            j = m - 1;
                    }
                    break;
            }
            return i;
        }

        /// <summary>
        /// Same search shapes over trip times: FileID mode finds the first trip ending at or after
        /// SelectTime, StateDateTime mode the last trip starting at or before it; -1 only for an
        /// empty array.
        /// </summary>
        private int FindTripIndexByTime(SharedTripInfo[] TripsData, DateTime SelectTime, PositionType PropertyToCompareWith) // бинарный поиск
        {
            if (TripsData.Length == 0)
                return -1;
            int i = 0, j = TripsData.Length - 1;
            switch (PropertyToCompareWith)
            {
                case PositionType.FileID:
                    while (i < j)
                    {
                        int m = (i + j) >> 1;
                        if (SelectTime <= TripsData[m].timeSpan.endDateTime)
                            j = m;
                        else i = m + 1;
                    }
                    break;
                case PositionType.StateDateTime:
                    while (i < j)
                    {
                        // Rounded up for the same reason as in FindFileIndex. With start times
                        // 08:00, 12:00, 18:00 and 13:00 selected: m=1 keeps i=1, m=2 sets j=1,
                        // giving the 12:00 trip.
                        int m = (i + j + 1) >> 1;
                        if (SelectTime < TripsData[m].timeSpan.startDateTime)
                            j = m - 1;
                        else i = m;
                    }
                    break;
            }
            return i;
        }
    }
}
