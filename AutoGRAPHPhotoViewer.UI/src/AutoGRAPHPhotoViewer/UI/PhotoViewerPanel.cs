/*
 * Shows the photo nearest before a reference time for each chosen camera of one vehicle, each in a
 * CameraViewUC hosted by a flow layout group. The GetControlSettings event rebuilds the views from
 * stored CameraInfo entries (number, bounds, rotation) and applies the two display check boxes;
 * SaveControlSettings writes the same data back whenever the layout or those boxes differ from
 * what is stored. Checking the Show All popup item opens the camera selection panel and lets the
 * layout be edited in place; unchecking it closes the panel and saves. SetReferenceTime stores
 * orgTime and fills every view through FindPhoto, which walks the folder tree under PhotoFolder
 * backwards for at most one hour, so PhotoFolder must be set by RefreshPhotoFolder first.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

#endregion

namespace AutoGRAPHPhotoViewer.UI
{
    using System.Drawing;
    using System.IO;

    public partial class PhotoViewerPanel : ModuleControl
    {
        /// <summary>
        /// Prefix of the warning that DisplayCameraView logs when a found photo can't be loaded or
        /// its time can't be converted.
        /// </summary>
        [Translatable]
        public string str_InvalidPhotoFile = "Invalid photo file";

        /// <summary>
        /// Source of settings, logging, translation and the viewer; also handed to every
        /// CameraViewUC this panel creates.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;

        /// <summary>
        /// Root of the photo tree; an empty value makes GetCamerasWithPhotos return no cameras and
        /// FindPhoto return null.
        /// </summary>
        internal string PhotoFolder;

        /// <summary>
        /// Bound to the checked combo as its data source, so row index + 1 is the camera number
        /// that CheckListBox_ItemCheck relies on; the same 1 to 16 range is scanned by
        /// GetCamerasWithPhotos.
        /// </summary>
        readonly List<int> cameraNumbers = new List<int>
        {
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8,
            9,
            10,
            11,
            12,
            13,
            14,
            15,
            16
        };

        /// <summary>
        /// Formatted into the car folder name by both GetCamerasWithPhotos and FindPhoto.
        /// </summary>
        int carNumber;

        /// <summary>
        /// Copied into moduleGuid of each view created by InitializeCameraView; SetViewerId changes
        /// the views already created, not this field.
        /// </summary>
        Guid vehicle;

        /// <summary>
        /// Zone that DisplayCameraView converts the found photo time into, treating that time as
        /// UTC.
        /// </summary>
        TimeZoneInfo serverTZ;

        // The reference time that photos are searched back from
        DateTime orgTime; 

        /// <summary>
        /// Set after the first combo popup so later popups don't attach CheckListBox_ItemCheck
        /// again, which would add or remove a view more than once per check.
        /// </summary>
        bool handlerAttached;

        #region Constructor / destructor 

        public PhotoViewerPanel()
        {
            // Must run before the data source is set, because cfcbEdit is created here.
            InitializeComponent();

            // Set the combo box's data source once.
            this.cfcbEdit.Properties.DataSource = this.cameraNumbers;
        }

        #endregion

        #region Event handlers

        void PhotoViewerPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the panel from the first individual settings element: one view per stored
        /// camera, the combo text and both display options.
        /// </summary>
        void PhotoViewerPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            IAutoGRAPHSettings[] settings = this.Shell.GetMySettings(SettingsType.ElementIndividual, ElementType.PhotoViewerMod, Guid.Empty, InheritType.Inherit);

            // With no stored settings the panel is left exactly as it is.
            if (settings == null
                || !settings.Any())
                return;

            // Only the first element is used, and only if it is an ElmIndSettings.
            var toUse = settings[0] as ElmIndSettings;
            if (toUse == null)
                return;

            var items = toUse.CamerasInfos;

            // Photos.
            this.photosLayout.BeginUpdate();

            // Views are appended to whatever the group already holds; stored bounds of
            // Rectangle.Empty fall back to the default size in InitializeCameraView.
            foreach (CameraInfo camInfo in items)
            {
                this.InitializeCameraView(camInfo.CameraNum, camInfo.Bounds, camInfo.Rotation);
            }

            this.photosLayout.EndUpdate();

            // The combo shows the restored numbers, e.g. cameras 1 and 3 give "1, 3, ".
            this.InitializeCameraCombo(items.Select(c => c.CameraNum));

            // Show All.
            if (!this.lcgPhotosHolder.Items.Any())
            {
                // With no views, Show All is switched on so the selection panel opens; the handler
                // is detached while Checked is set and then called directly, so it runs exactly
                // once whether or not Checked actually changed.
                this.btnShowAll.CheckedChanged -= this.BtnShowAll_ItemClick;

                this.btnShowAll.Checked = true;

                this.btnShowAll.CheckedChanged += this.BtnShowAll_ItemClick;
                this.BtnShowAll_ItemClick(this.btnShowAll, null);
            }

            // Camera Number display
            this.ctShowCameraNumber.Checked = toUse.ShowCameraNum;
            // The new views took the check box value from before this assignment, and setting
            // Checked raises CheckedChanged only on a change, so the handler is called to bring
            // every view in line.
            BtnShowCameraNumber_Click(this.ctShowCameraNumber, EventArgs.Empty);

            // Date and Offset display
            this.ceShowTime.Checked = toUse.ShowTimeAndOffset;
            // Same reasoning as above for the date/time and offset overlay.
            BtnShowTimeAndOffset_Click(this.ctShowCameraNumber, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the current camera list from the layout, compares it with the stored one and
        /// writes the settings back only when the list or a display option differs.
        /// </summary>
        void SaveControlSettings()
        {
            IAutoGRAPHSettings[] settings = this.Shell.GetMySettings(SettingsType.ElementIndividual, ElementType.PhotoViewerMod, Guid.Empty, InheritType.Inherit);

            // Nothing is saved when no settings exist to update.
            if (settings == null
                || !settings.Any() 
                || this.photosLayout.Items == null)
                return;

            // ReSharper disable once MergeCastWithTypeCheck
            var toUse = settings[0] as ElmIndSettings;

            if (toUse == null)
                return;

            // Camera info.
            var lst = new List<CameraInfo>();

            // Only layout items hosting a CameraViewUC are recorded, in the order the layout
            // control lists them.
            foreach (LayoutControlItem item in this.photosLayout.Items.OfType<LayoutControlItem>())
            {
                var cam = item.Control as CameraViewUC;

                if (cam != null)
                {
                    // Position and size come from the layout item, so moves and resizes made in
                    // customization mode are kept.
                    var bounds = new Rectangle(item.X, item.Y, item.Width, item.Height);
                    lst.Add(new CameraInfo(cam.CameraNum, bounds, cam.rotationAngle));
                }
            }

            // changed covers any difference to save; modified covers only the camera list.
            var changed = false;

            var modified = false;
            // A different count means the list is replaced without a per-item comparison.
            if (toUse.CamerasInfos.Count != lst.Count)
            {
                modified = true;
            }
            else
            {
                // Comparison is positional, so the same cameras in another order count as a
                // change, e.g. stored 1, 2 against current 2, 1.
                for (var i = 0; i < lst.Count; i++)
                {
                    var newCamInfo = lst[i];
                    var oldCamInfo = toUse.CamerasInfos[i];

                    // Item order changed
                    if (newCamInfo.CameraNum != oldCamInfo.CameraNum
                        || newCamInfo.Bounds != oldCamInfo.Bounds
                        || newCamInfo.Rotation != oldCamInfo.Rotation)
                    {
                        modified = true;
                        break;
                    }
                }
            }

            if (modified)
            {
                // The whole stored list is replaced rather than merged.
                toUse.CamerasInfos = lst;
                changed = true;
            }

            if (toUse.ShowCameraNum != this.ctShowCameraNumber.Checked)
            {
                toUse.ShowCameraNum = this.ctShowCameraNumber.Checked;
                changed = true;
            }

            if (toUse.ShowTimeAndOffset != this.ceShowTime.Checked)
            {
                toUse.ShowTimeAndOffset = this.ceShowTime.Checked;
                changed = true;
            }

            // Skips the settings write when nothing differs, so calls on every view change cost no
            // store update.
            if (changed)
            {
                this.Shell.SetMySettings(new[] { toUse }, SettingsType.ElementIndividual, ElementType.PhotoViewerMod, Guid.Empty);
            }
        }

        /// <summary>
        /// Joins the numbers with a trailing separator, e.g. 2 and 5 become "2, 5, "; an empty
        /// sequence gives an empty string.
        /// </summary>
        private void InitializeCameraCombo(IEnumerable<int> selectedCams)
        {
            // I want to display it exactly how it has been selected. ex. 1, 2, 3, etc
            var str = selectedCams.Aggregate(string.Empty, (current, c) => current + (c + ", "));

            this.cfcbEdit.SetEditValue(str);
        }

        /// <summary>
        /// Adds one layout item hosting a new CameraViewUC for the camera to the flow group and
        /// fills it at once if a reference time is known.
        /// </summary>
        private void InitializeCameraView(int camNumber, Rectangle size, int rotation)
        {
            // Create a layout item for the camera.
            var item = new LayoutControlItem
                           {
                               Name = "item_" + camNumber
                           };

            item.TextVisible = false;

            // Specify a desired bounds.
            if (size == Rectangle.Empty)
            {
                // No stored bounds: a default 320 by 256 item is used and the flow layout places
                // it.
                item.Size = new Size(320, 256);
            }
            else
            {
                // Stored bounds restore both position and size.
                item.X = size.X;
                item.Y = size.Y;
                item.Size = size.Size;
            }

            // Add a control to the layout item.
            var viewUC = new CameraViewUC(camNumber, rotation)
                             {
                                 Name = "CameraViewUC_" + camNumber,
                                 shell = this.Shell,
                                 moduleGuid = this.vehicle
                             };

            // Any settings change the view reports triggers a full SaveControlSettings pass.
            viewUC.OnSettingsChanged += new OnSettingsChangedDelegate(this.SaveControlSettings);
            
            this.Shell.TranslateForm(viewUC);

            // New views follow the current state of both display check boxes.
            viewUC.SetCaptionVisible(this.ctShowCameraNumber.Checked);

            viewUC.SetOverlayActive(this.ceShowTime.Checked);

            item.Control = viewUC;

            this.lcgPhotosHolder.Items.AddRange(new BaseLayoutItem[] { item });

            // Refits the group after each addition so the flow layout arranges the new item.
            this.lcgPhotosHolder.BestFit();

            // Update the UI if we already have time and all.
            if (this.orgTime != DateTime.MinValue)
            {
                // orgTime stays at MinValue until SetReferenceTime receives a valid time, so views
                // added before that stay empty until then.
                this.DisplayCameraView(viewUC);
            }
        }

        /// <summary>
        /// Hides every item hosting the given camera, then empties the hidden items list so they
        /// don't stay in the customization list.
        /// </summary>
        private void RemoveCameraView(int camNumber)
        {
            this.lcgPhotosHolder.BeginUpdate();

            var toHide = new List<LayoutControlItem>();

            foreach (LayoutControlItem item in this.lcgPhotosHolder.Items.OfType<LayoutControlItem>())
            {
                var cam = item.Control as CameraViewUC;

                if (cam != null && cam.CameraNum == camNumber)
                {
                    // Items are collected first because hiding one changes the group's item
                    // collection during the loop.
                    toHide.Add(item);
                }
            }

            foreach (LayoutControlItem item in toHide)
            {
                item.HideToCustomization();
            }

            this.lcgPhotosHolder.EndUpdate();

            if (this.photosLayout.HiddenItems != null)
            {
                this.photosLayout.HiddenItems.Clear();
            }
        }

        /// <summary>
        /// A MinValue time is ignored, keeping the previous time and photos.
        /// </summary>
        internal void SetReferenceTime(DateTime time)
        {
            if (time == DateTime.MinValue)
                return;

            this.orgTime = time;

            // Locate location for each camera.
            foreach (LayoutControlItem item in this.photosLayout.Items.OfType<LayoutControlItem>())
            {
                var cam = item.Control as CameraViewUC;

                if (cam != null)
                {
                    this.DisplayCameraView(cam);
                }
            }
        }

        /// <summary>
        /// Looks up the newest photo at or before orgTime and shows it with its local time and its
        /// offset from orgTime.
        /// </summary>
        private void DisplayCameraView(CameraViewUC cam)
        {
            var loc = FindPhoto(this.carNumber, cam.CameraNum, this.orgTime, this.PhotoFolder);

            // A null result or a missing file clears the view.
            if (loc != null && File.Exists(loc.Item1))
            {
                try
                {
                    // An unreadable or non-image file throws here; the catch clears the view and
                    // logs the path and time.
                    Image image = new Bitmap(loc.Item1);
                    DateTime photoTime = TimeZoneInfo.ConvertTimeFromUtc(loc.Item2, this.serverTZ);

                    // The offset is never positive, e.g. reference 10:00:30 and photo 09:59:50
                    // give minus 40 seconds.
                    TimeSpan diff = loc.Item2 - this.orgTime;

                    cam.ShowPhoto(image, loc.Item1, photoTime, diff);
                }
                catch (Exception)
                {
                    cam.ClearPhoto();

                    var logger = this.Shell.Logger;
                    logger.LogWarn(this.str_InvalidPhotoFile + ": " + loc);
                }
            }
            else
            {
                // No photo available.
                cam.ClearPhoto();
            }
        }

        #endregion Event handlers

        #region Reset methods

        /// <summary>
        /// Removes every camera item from the group and clears the combo text.
        /// </summary>
        private void ResetUI()
        {
            this.lcgPhotosHolder.Clear();
            this.lcgPhotosHolder.Items.Clear();
            this.cfcbEdit.EditValue = string.Empty;
        }

        /// <summary>
        /// Rebuilds the views from scratch: one default-sized, unrotated view per camera with any
        /// file in the car folder, then the combo text for those cameras.
        /// </summary>
        private void ResetUIPartially()
        {
            List<int> selectedCams;

            this.photosLayout.BeginUpdate();

            this.ResetUI();

            selectedCams = this.GetCamerasWithPhotos();

            foreach (int num in selectedCams)
            {
                this.InitializeCameraView(num, Rectangle.Empty, 0);
            }

            this.photosLayout.EndUpdate();

            this.InitializeCameraCombo(selectedCams);
        }

        #endregion Reset methods

        #region Used to calculate the photo path

        /// <summary>
        /// Gets the first folder that photos are located in.
        /// </summary>
        internal void RefreshPhotoFolder()
        {
            // The cast needs Shell.Viewer to implement IViewerProvider; otherwise an
            // InvalidCastException is thrown.
            string[] folders = ((IViewerProvider) Shell.Viewer).GetPhotoFolders();
            // No folders gives an empty string, which disables both photo lookups.
            this.PhotoFolder = folders != null && folders.Any() ? folders[0] : string.Empty;
        }

        /// <summary>
        /// Gets the numbers of the cameras that have photos in the vehicle's photo folder.
        /// </summary>
        private List<int> GetCamerasWithPhotos()
        {
            var cams = new List<int>();

            if (string.IsNullOrEmpty(this.PhotoFolder))
                return cams;

            // Car folder name is formatted from carNumber; a missing folder yields an empty list.
            string carFolder = Path.Combine(this.PhotoFolder, string.Format(ResourceStrings.GetString(25291), this.carNumber));

            if (!Directory.Exists(carFolder))
                return cams;

            // Checks cameras 1 to 16, the same range offered in the combo.
            for (int num = 1; num < 17; num++)
            {
                string pattern = ResourceStrings.GetString(25341);
                // The pattern is searched with AllDirectories, so a matching file in any year,
                // month or day subfolder counts.
                pattern = pattern + string.Format(ResourceStrings.GetString(25283), num) + ResourceStrings.GetString(25339);

                if (Directory.GetFiles(carFolder, pattern, SearchOption.AllDirectories).Any())
                {
                    cams.Add(num);
                }
            }

            return cams;
        }

        /// <summary>
        /// Searches back from the given time, for at most one hour, for the latest photo of a camera.
        /// </summary>
        private static Tuple<string, DateTime> FindPhoto(int carNumber, int cameraNumber, DateTime time, string folder)
        {
            // Returns null with no folder set, for camera number -1 or when the car folder is
            // missing.
            if (string.IsNullOrEmpty(folder))
                return null;

            if (cameraNumber == -1)
                return null;

            // Search window: a photo is only accepted when it is less than one hour before the
            // given time.
            var maxAge = new TimeSpan(1, 0, 0);

            string carFolder = Path.Combine(folder, string.Format(ResourceStrings.GetString(25327), carNumber));

            if (!Directory.Exists(carFolder))
                return null;

            // File name prefix for the camera; the hour, minute and second patterns extend it.
            string prefix = ResourceStrings.GetString(25319);
            prefix += string.Format(ResourceStrings.GetString(25233), cameraNumber);

            // current only moves backwards from time; each level's loop stops once the window is
            // passed.
            DateTime current = time;

            do
            {
                int year = current.Year;
                // The year part is appended directly, not combined, so any separator must come
                // from the format string.
                string yearFolder = carFolder + string.Format(ResourceStrings.GetString(25225), year);

                if (Directory.Exists(yearFolder))
                {
                    do
                    {
                        int month = current.Month;
                        string monthFolder = yearFolder + string.Format(ResourceStrings.GetString(25220), month);

                        if (Directory.Exists(monthFolder))
                        {
                            do
                            {
                                int day = current.Day;
                                string dayFolder = monthFolder + string.Format(ResourceStrings.GetString(25264), day);

                                if (Directory.Exists(dayFolder))
                                {
                                    do
                                    {
                                        int hour = current.Hour;
                                        // Each hour is checked for any file before its minutes are
                                        // walked, so hours without photos cost one query instead
                                        // of up to 3600.
                                        string hourPattern = prefix + string.Format(ResourceStrings.GetString(25251), year % 100, month, day, hour);

                                        if (Directory.GetFiles(dayFolder, hourPattern, SearchOption.TopDirectoryOnly).Any())
                                        {
                                            do
                                            {
                                                int minute = current.Minute;
                                                string minutePattern = prefix + string.Format(ResourceStrings.GetString(25415), year % 100, month, day, hour, minute);

                                                // Same narrowing for a minute before its seconds are
                                                // tried one by one.
                                                if (Directory.GetFiles(dayFolder, minutePattern, SearchOption.TopDirectoryOnly).Any())
                                                {
                                                    do
                                                    {
                                                        int second = current.Second;
                                                        string secondPattern = prefix + string.Format(ResourceStrings.GetString(25375), year % 100, month, day, hour, minute, second);

                                                        string[] files = Directory.GetFiles(dayFolder, secondPattern, SearchOption.TopDirectoryOnly);

                                                        // Returns the first file name found and the
                                                        // second-precision time built by the walk, not a
                                                        // time read from the file.
                                                        if (files.Any() && time - current < maxAge)
                                                        {
                                                            return new Tuple<string, DateTime>(files[0], current);
                                                        }

                                                        // Second 0 ends the second loop; the minute step
                                                        // below moves to the previous minute.
                                                        if (second == 0)
                                                            break;

                                                        current = current.AddSeconds(-1);
                                                    }
                                                    while (time - current < maxAge);
                                                }

                                                if (minute == 0)
                                                    break;

                                                // Moves to the last second of the previous minute,
                                                // e.g. 10:15:30 becomes 10:14:59.
                                                current = current.AddSeconds(-current.Second - 1);
                                            }
                                            while (time - current < maxAge);
                                        }

                                        if (hour == 0)
                                            break;

                                        // Moves to the last second of the previous hour, e.g.
                                        // 10:15:20 becomes 09:59:59.
                                        current = current.AddMinutes(-current.Minute).AddSeconds(-current.Second - 1);
                                    }
                                    while (time - current < maxAge);
                                }

                                if (day == 1)
                                    break;

                                // Moves to 23:59:59 of the previous day. Example: time 10:00:05
                                // with a photo at 09:59:58 finds no hour 10 file, steps to
                                // 09:59:59, then finds the file at 09:59:58 and returns it.
                                current = current.AddHours(-current.Hour).AddMinutes(-current.Minute).AddSeconds(-current.Second - 1);
                            }
                            while (time - current < maxAge);
                        }

                        // January ends the month loop; the year step below then moves to the
                        // previous year.
                        if (month == 1)
                            break;

                        // Moves to the last second of the previous month. AddDays(-Day + 1) lands on
                        // the first of this month, so one second earlier is the prior month's last day.
                        current = current.AddDays(-current.Day + 1).AddHours(-current.Hour).AddMinutes(-current.Minute).AddSeconds(-current.Second - 1);
                    }
                    while (time - current < maxAge);
                }

                // The walk returns null once the year 2012 has been examined without a match.
                if (year == 2012)
                    return null;

                // Moves to the last second of the previous year. AddMonths(-Month + 1) then
                // AddDays(-Day + 1) gives 1 January, so one second earlier is 31 December of the prior year.
                current = current.AddMonths(-current.Month + 1).AddDays(-current.Day + 1).AddHours(-current.Hour).AddMinutes(-current.Minute).AddSeconds(-current.Second - 1);
            }
            while (time - current < maxAge);

            // Reached when stepping back passed the one hour window.
            return null;
        }

        #endregion

        #region Util

        /// <summary>
        /// Updates moduleGuid only on views already in the layout.
        /// </summary>
        internal void SetViewerId(Guid v)
        {
            foreach (LayoutControlItem item in this.photosLayout.Items.OfType<LayoutControlItem>())
            {
                var cam = item.Control as CameraViewUC;
                if (cam != null)
                {
                    cam.moduleGuid = v;
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Right click on the photo area opens the Show All menu at the click point in screen
        /// coordinates.
        /// </summary>
        private void ShowPhotoMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.btnShowPhotoMenu.ShowPopup(this.photosLayout.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Checked enters edit mode: selection panel shown and customization on without the
        /// customization form, so items are moved in place; unchecked leaves it, clears the
        /// selection and saves the layout. Direct calls pass null event args, which this handler
        /// doesn't read.
        /// </summary>
        private void BtnShowAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            var isChecked = this.btnShowAll.Checked;

            switch (isChecked)
            {
                case true:
                    this.pnlSelCamsHolder.Visible = true;
                    
                    ((ILayoutControl) this.photosLayout).EnableCustomizationForm = false;
                    ((ILayoutControl) this.photosLayout).EnableCustomizationMode = true;
                    break;
                case false:
                    this.pnlSelCamsHolder.Visible = false;
                    
                    ((ILayoutControl) this.photosLayout).EnableCustomizationMode = false;
                    ((LayoutGroup) this.photosLayout.Root).ClearSelection();
                    this.SaveControlSettings();
                    break;
            }
        }

        /// <summary>
        /// Leaves edit mode with the same detach, set and direct-call pattern, so the handler runs
        /// exactly once.
        /// </summary>
        private void BtnToggleSelectCameras_Click(object sender, EventArgs e)
        {
            this.btnShowAll.CheckedChanged -= this.BtnShowAll_ItemClick;

            this.btnShowAll.Checked = false;

            this.btnShowAll.CheckedChanged += this.BtnShowAll_ItemClick;
            this.BtnShowAll_ItemClick(this.btnShowAll, null);
        }

        /// <summary>
        /// Applies the Show Camera Number box to every view in the photo group.
        /// </summary>
        private void BtnShowCameraNumber_Click(object sender, EventArgs eventArgs)
        {
            var items = this.lcgPhotosHolder.Items.OfType<LayoutControlItem>();
            foreach (LayoutControlItem item in items)
            {
                var cam = item.Control as CameraViewUC;

                if (cam != null)
                {
                    cam.SetCaptionVisible(this.ctShowCameraNumber.Checked);
                }
            }
        }

        /// <summary>
        /// Applies the Show Date/Time and Offset box to every view in the photo group.
        /// </summary>
        private void BtnShowTimeAndOffset_Click(object sender, EventArgs eventArgs)
        {
            var items = this.lcgPhotosHolder.Items.OfType<LayoutControlItem>();

            foreach (LayoutControlItem item in items)
            {
                var cam = item.Control as CameraViewUC;

                if (cam != null)
                {
                    cam.SetOverlayActive(this.ceShowTime.Checked);
                }
            }
        }

        /// <summary>
        /// On the first popup, finds the checked list inside the popup window and hooks its
        /// ItemCheck, so checking a row adds or removes a view at once.
        /// </summary>
        private void CfcbEdit_Popup(object sender, EventArgs e)
        {
            if (this.handlerAttached)
                return;

            // Checked combo edit 
            var editor = ((IPopupControl)cfcbEdit).PopupWindow;

            var popupContainer = FindPopupContainer(editor);

            if (popupContainer != null)
            {
                var checkListBox = FindCheckedListBox(popupContainer);

                if (checkListBox != null)
                {
                    checkListBox.ItemCheck += CheckListBox_ItemCheck;
                }
            }

            this.handlerAttached = true;
        }

        /// <summary>
        /// Looks only at direct children and returns null when none matches.
        /// </summary>
        private PopupContainerControl FindPopupContainer(Control parent)
        {
            return (from child in parent.Controls.OfType<PopupContainerControl>() select child).FirstOrDefault();
        }

        private CheckedListBoxControl FindCheckedListBox(Control parent)
        {
            return (from child in parent.Controls.OfType<CheckedListBoxControl>() select child).FirstOrDefault();
        }

        /// <summary>
        /// Row index + 1 is the camera number, e.g. checking the third row adds camera 3; states
        /// other than Checked and Unchecked do nothing.
        /// </summary>
        private void CheckListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            var state = e.State;

            if (state == CheckState.Checked)
            {
                // Add control.
                this.InitializeCameraView(e.Index + 1, Rectangle.Empty, 0);
            }
            else if (e.State == CheckState.Unchecked)
            {
                this.RemoveCameraView(e.Index + 1);
            }
        }

        /// <summary>
        /// Handles Update Visible Cameras: rebuilds the views from the cameras that have photos.
        /// </summary>
        private void BtnUpdateCams_Click(object sender, EventArgs eventArgs)
        {
            this.ResetUIPartially();
        }

        /// <summary>
        /// Handles Update Selected Cameras: removes all views and clears the combo.
        /// </summary>
        private void BtnUpdateCams_Click_1(object sender, EventArgs eventArgs)
        {
            this.ResetUI();
        }
        #endregion Private methods
    }
}
