/*
 * Rebuilds the panel's trips grid and area tree after the data changes. RefreshTrips clears the
 * shared image list and refills it through ApplyImplementImages for both implement sets, then
 * binds the grid either to the shared trip array or to an array of row indexes. It then picks the
 * row to focus: by file id and date through the two binary searches, or by first or last position.
 * The grid's FocusedRowChanged handler is detached while this runs and is attached again before
 * NotifySourcesChanged reports whether a trip matched and whether the time range fit.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    /// <summary>
    /// Интерфейс компонента отображения выбора областей и поездок
    /// </summary>
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// For each info that passes HasImageProps, looks up its image key in the first image
        /// collection for its type, draws a hue-tinted copy, appends it to ImageList and stores its
        /// slot in info.ImageIndex. Infos of another type, or whose key is missing, keep their old
        /// ImageIndex.
        /// </summary>
        void ApplyImplementImages(ImplementInfo[] infos)
        {
            if (infos == null)
                return;

            // Only the first collection of each type is used; a null array leaves the collection
            // null, so infos of that type get no image.
            ImageCollection[] carImages = Shell.GetModuleImages(ElementType.Car);
            ImageCollection imageColCars_ = carImages == null ? null : carImages[0];
            ImageCollection[] deviceImages = Shell.GetModuleImages(ElementType.Device);
            ImageCollection imageColDevices_ = deviceImages == null ? null : deviceImages[0];
            ImageCollection[] serviceImages = Shell.GetModuleImages(ElementType.Service);
            ImageCollection imageColServices_ = serviceImages == null ? null : serviceImages[0];

            foreach (var info in infos.Where(CheckListFilters.Instance.HasImageProps))
            {
                ImageCollection ImageCollection_;
                Image imageBmp_;
                switch (info.Type)
                {
                    case ElementType.Car:
                        ImageCollection_ = imageColCars_;
                        break;
                    case ElementType.Device:
                        ImageCollection_ = imageColDevices_;
                        break;
                    case ElementType.Service:
                        ImageCollection_ = imageColServices_;
                        break;
                    default:
                        ImageCollection_ = null;
                        break;
                }

                if (ImageCollection_ != null)
                {
                    if (ImageCollection_.Images.TryGetValue(info.ImageProps.image, out imageBmp_))
                    {
                        // The source image is locked while it is read and drawn, so the drawing
                        // does not overlap with other code that locks the same image object.
                        lock (imageBmp_)
                        {
                            // The first image added sets the list's ImageSize.
                            if (ImageList.Images.Count == 0)
                                ImageList.ImageSize = imageBmp_.Size;
                            // The count is read before AddImage, so if the list appends, this is
                            // the slot the tinted bitmap takes.
                            info.ImageIndex = ImageList.Images.Count;
                            Bitmap bmp_ = new Bitmap(imageBmp_.Width, imageBmp_.Height);
                            Graphics gr_ = Graphics.FromImage(bmp_);
                            ImageAttributes ia_ = new ImageAttributes();
                            // The color matrix is built from the ARGB value packed into
                            // ImageProps.hue, so each implement is drawn in its own tint.
                            ia_.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(info.ImageProps.hue)));
                            gr_.DrawImage(imageBmp_, new Rectangle(0, 0, imageBmp_.Width, imageBmp_.Height), 0, 0, imageBmp_.Width, imageBmp_.Height, GraphicsUnit.Pixel, ia_);
                            ia_.Dispose();
                            gr_.Dispose();
                            ImageList.AddImage(bmp_);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// byFileId picks the search by fileId and date; otherwise position picks the first or last
        /// trip. previousIndex lets the earlier of two touching trips win.
        /// </summary>
        void RefreshTrips(bool byFileId, ModIndSettings.Position position, int fileId, DateTime date, bool reloaded, int previousIndex)
        {
            bool tripFound = false, rangeMismatch = true;
            int focusedRow = -1;

            // The list is rebuilt from empty on each refresh, so every ImageIndex is assigned
            // afresh by the two calls below.
            ImageList.Clear();
            ApplyImplementImages(implements);
            ApplyImplementImages(AreaTwoImplements);

            // Detached so the focus and selection set below do not raise the handler; it is
            // attached again near the end.
            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            try
            {
                bandedGridView.BeginUpdate();
                if (sharedTripArray != null)
                {
                    TripsGrid.DataSource = sharedTripArray;
                }
                else if (sharerArrays != null)
                {
                    // With only sharerArrays, the grid binds to row indexes whose count is the
                    // first array's length, e.g. length 3 gives {0, 1, 2}.
                    int rowCount = sharerArrays.First().Length;
                    int[] rows = new int[rowCount];
                    for (int index = 0; index < rowCount; index++)
                        rows[index] = index;
                    TripsGrid.DataSource = rows;
                }
                else
                {
                    TripsGrid.DataSource = null;
                }

                bandedGridView.CollapseAllGroups();

                if (sharedTrips != null)
                {
                    int tripIndex = -1;
                    if (byFileId)
                    {
                        // With PositionType.Last this is the last trip whose startFileID is not
                        // above fileId.
                        tripIndex = FindTripByFileId(sharedTrips, fileId, PositionType.Last);
                        if (tripIndex >= 0)
                        {
                            SharedTripInfo trip = sharedTrips[tripIndex];
                            // If the caller's previous row is the trip just before and it ends
                            // exactly when this one starts, the earlier trip is kept: one ending
                            // at 10:00 wins over one starting at 10:00.
                            if (previousIndex >= 0 && previousIndex == tripIndex - 1)
                            {
                                SharedTripInfo previousTrip = sharedTrips[previousIndex];
                                if (previousTrip.timeSpan.endDateTime == trip.timeSpan.startDateTime)
                                {
                                    tripIndex = previousIndex;
                                    trip = previousTrip;
                                }
                            }

                            // Both ends are inclusive; if the date falls outside the trip, the
                            // search falls back to the date alone.
                            if (trip.timeSpan.startDateTime <= date && date <= trip.timeSpan.endDateTime)
                            {
                                tripFound = true;
                            }
                            else
                            {
                                // Returns the last trip that starts at or before the date; a date
                                // before every trip yields index 0, which then fails the check
                                // below.
                                tripIndex = FindTripByDate(sharedTrips, date, PositionType.Last);
                                trip = sharedTrips[tripIndex];
                                if (trip.timeSpan.startDateTime <= date && date <= trip.timeSpan.endDateTime)
                                    tripFound = true;
                            }

                            // The time range still fits only if RangeStart lies within the trip,
                            // its start and end included, and, for a zero-length range, if that
                            // instant is the trip's start. Otherwise the trip is not reported as
                            // found and rangeMismatch stays true.
                            if (tripFound
                                && (RangeStart > trip.timeSpan.endDateTime
                                    || RangeStart < trip.timeSpan.startDateTime
                                    || (RangeStart == RangeEnd && RangeEnd != trip.timeSpan.startDateTime)))
                                tripFound = false;
                            else
                                rangeMismatch = false;
                        }
                    }
                    else if (sharedTrips.Length != 0)
                    {
                        // Without a file id, First focuses row 0 and any other position the last
                        // row; an empty array leaves tripIndex at -1.
                        tripIndex = position == ModIndSettings.Position.First ? 0 : sharedTrips.Length - 1;
                    }

                    // Focus and selection change only when a trip index was found; otherwise the
                    // grid keeps no focused row from here.
                    if (tripIndex >= 0)
                    {
                        focusedRow = tripIndex;
                        bandedGridView.ClearSelection();
                        bandedGridView.FocusedRowHandle = focusedRow;
                        bandedGridView.SelectRow(focusedRow);
                    }
                }
            }
            finally
            {
                bandedGridView.EndUpdate();
            }

            // If EditValue is not an AreaGrouping, the tree list keeps its current data source.
            if (AreaGroupingEdit.EditValue is AreaGrouping)
            {
                switch ((AreaGrouping)AreaGroupingEdit.EditValue)
                {
                    case AreaGrouping.ByCompatibility:
                        treeList.DataSource = implements;
                        break;
                    case AreaGrouping.Restrictions:
                        treeList.DataSource = AreaTwoImplements;
                        break;
                    default:
                        treeList.DataSource = null;
                        break;
                }
            }

            // Scrolling happens after EndUpdate so the grid has laid out its rows first.
            if (focusedRow >= 0)
                bandedGridView.MakeRowVisible(focusedRow);

            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
            NotifySourcesChanged(reloaded, false, tripFound, byFileId, rangeMismatch);
        }

        /// <summary>
        /// Binary search over trips ordered by file ids. First returns the lowest index whose
        /// endFileID is not below fileId; Last returns the highest index whose startFileID is not
        /// above it. With starts {1, 5, 9} and fileId 7, Last tries middle 1 (low becomes 1), then
        /// middle 2 (high becomes 1), and returns 1.
        /// </summary>
        int FindTripByFileId(SharedTripInfo[] trips, int fileId, PositionType positionType)
        {
            if (trips.Length == 0)
                return -1;

            int low = 0, high = trips.Length - 1;
            if (positionType == PositionType.First)
            {
                while (low < high)
                {
                    // Addition binds tighter than >>, so this is (low + high) / 2, rounded down so
                    // that high = middle always shrinks the range.
                    int middle = low + high >> 1;
                    if (fileId <= trips[middle].endFileID)
                        high = middle;
                    else
                        low = middle + 1;
                }
            }
            else if (positionType == PositionType.Last)
            {
                while (low < high)
                {
                    // The extra 1 rounds the midpoint up; without it, low = middle would loop
                    // forever when high is low + 1.
                    int middle = low + high + 1 >> 1;
                    if (fileId >= trips[middle].startFileID)
                        low = middle;
                    else
                        high = middle - 1;
                }
            }
            // When no trip qualifies, the result is a boundary index rather than -1, and any other
            // positionType returns 0; callers check the returned trip's range themselves.
            return low;
        }

        /// <summary>
        /// Same search as FindTripByFileId, keyed on the trips' start and end times, which must
        /// ascend for the result to hold.
        /// </summary>
        int FindTripByDate(SharedTripInfo[] trips, DateTime date, PositionType positionType)
        {
            if (trips.Length == 0)
                return -1;

            int low = 0, high = trips.Length - 1;
            if (positionType == PositionType.First)
            {
                while (low < high)
                {
                    int middle = low + high >> 1;
                    if (date <= trips[middle].timeSpan.endDateTime)
                        high = middle;
                    else
                        low = middle + 1;
                }
            }
            else if (positionType == PositionType.Last)
            {
                while (low < high)
                {
                    int middle = low + high + 1 >> 1;
                    if (date >= trips[middle].timeSpan.startDateTime)
                        low = middle;
                    else
                        high = middle - 1;
                }
            }
            return low;
        }
    }
}
