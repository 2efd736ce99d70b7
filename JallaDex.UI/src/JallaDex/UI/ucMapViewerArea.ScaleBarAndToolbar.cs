/*
 * Draws a map scale bar with a percent label, shows map hints placed by screen quadrant, and
 * copies flags and values from state objects into toolbar and menu items. ShowToolTip,
 * ResetHintState and SetPanelState share mapToolTipController and the hoverTimer and
 * animationTimer pair: ShowToolTip sets the controller, and ResetHintState clears it and stops
 * both timers. UpdateBarItemStates and SetConvertButtons both write scaleItem.Enabled and the
 * gridButton caption, so whichever runs last decides them. FindPrmDescription is a static lookup
 * that does not touch control state.
 */
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraBars;
using GeoClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        /// <summary>
        /// вывод шкалы масштаба
        /// </summary>
        private void DrawScaleBar(Graphics g, ProgressWorker worker, RenderState state, Font fontReserved, SolidBrush textReservedColor, Pen pen)
        {
            // Cancellation is checked once, before anything is drawn, so a cancelled pass leaves
            // the surface untouched.
            if (worker.PollCancellation())
                return;

            object tag = state.Tag;
            MapViewport viewport = state.Source;
            double unitLength = viewport.CenterLatitude;
            PointDouble scale = viewport.GetScale(state.Index, state.Level, tag);
            double scaleX = scale.Longitude;
            double scaleY = scale.Latitude;
            // Both scale components are divisors further down, so a zero on either axis ends
            // drawing here, before even the percent label.
            if (scaleX == 0.0 || scaleY == 0.0)
                return;

            // The percent text has three formats: below 1, from 1 to under 10, and 10 or more. For
            // example, scaleX 0.05 gives 5 and uses the middle format.
            double percent = scaleX * 100.0;
            string s;
            if (percent < 1.0)
                s = string.Format(global::ResourceStringTable.GetString(10781), percent);
            else
                s = percent < 10.0 ? string.Format(global::ResourceStringTable.GetString(10795), percent) : string.Format(global::ResourceStringTable.GetString(10790), percent);
            g.DrawString(s, fontReserved, textReservedColor, 5f, 20f);

            // The bar length starts from the first ScaleValues entry. The loop keeps the last
            // entry whose pixel length falls within one to five unitLength. For example, with
            // unitLength 20, scaleX 0.5 and entries 1, 2, 5, the lengths are 40, 80 and 200, so dy
            // becomes 80 and dx becomes 2.
            double dx = ScaleValues[0];
            double xDx = ScaleValues[0];
            double dy = unitLength * dx / scaleX;
            double minLength = unitLength;
            double maxLength = unitLength * 5.0;
            for (int i = 0; i < ScaleValues.Length; i++)
            {
                double db = ScaleValues[i];
                double xm = unitLength * db / scaleX;
                if (minLength <= xm && xm <= maxLength)
                {
                    dy = xm;
                    xDx = dx = db;
                }
            }
            // Only an overlong bar is corrected, and dx is then recomputed from the clamped
            // length. A bar shorter than unitLength, where no entry fits, is kept as it is.
            if (dy > maxLength)   // проверка на максимум
            {
                dy = maxLength;
                xDx = dx = dy * scaleX / unitLength;
            }

            // The tick uses the same ground distance as the bar but the Y scale, so its length
            // differs from the bar's when the two scales differ.
            double tickLength = unitLength * xDx / scaleY;
            float top = 40f;
            float left = 5f;
            double angle = viewport.GetRotation(tag);
            double bearing = 180.0 - viewport.GetMaxLatitude(tag);
            // Degrees are converted to radians for Math.Sin and Math.Cos. The bar is turned by
            // rotation plus bearing, and the tick by rotation alone.
            double angleRad = angle * 0.017453292519943295;
            double bearingRad = bearing * 0.017453292519943295;
            double barX = dy * Math.Sin(angleRad + bearingRad);
            double barY = dy * Math.Cos(angleRad + bearingRad);
            double tickX = tickLength * Math.Sin(angleRad);
            double tickY = tickLength * Math.Cos(angleRad);

            float x0 = left;
            float y0 = top;
            float x1 = (float)(x0 + barX);
            // Screen Y grows downward, so the bar's Y component is subtracted while the tick's is
            // added.
            float y1 = (float)(y0 - barY);
            float x2 = (float)(x0 - tickX);
            float y2 = (float)(y0 + tickY);

            // смещение вывода перпендикуляра
            float minX = x0 < x1 ? x0 : x1;
            minX = minX < x2 ? minX : x2;
            float minY = y0 < y1 ? y0 : y1;
            minY = minY < y2 ? minY : y2;
            // The three points are shifted together so that the smallest X lands on left and the
            // smallest Y on top. This keeps the figure inside the corner at (5, 40) whatever the
            // angle.
            float dxm = left - minX;
            float dym = top - minY;
            x0 += dxm;
            x1 += dxm;
            x2 += dxm;
            y0 += dym;
            y1 += dym;
            y2 += dym;

            Color textColor = textReservedColor.Color;
            // This is a weighted brightness of the text colour scaled by 100, so 12800 is the
            // midpoint of 128. Dark text gives a black outer stroke; for example, white text sums
            // to 25500 and gets a white one.
            pen.Color = 30 * textColor.R + 59 * textColor.G + 11 * textColor.B < 12800 ? Color.Black : Color.White;

            // The 4-pixel strokes drawn first form an outline along the full bar and tick.
            pen.Width = 4f;
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Flat;
            pen.DashStyle = DashStyle.Solid;
            float originX = x0 + 0.5f;
            float originY = y0 + 0.5f;
            g.DrawLine(pen, originX, originY, x1 + 0.5f, y1 + 0.5f);
            g.DrawLine(pen, originX, originY, x2 + 0.5f, y2 + 0.5f);
            // The inner 2-pixel strokes take the opposite colour and run along only the first half
            // of each line. This gives the two-tone halves of the bar.
            pen.Width -= 2f;
            pen.Color = pen.Color == Color.Black ? Color.White : Color.Black;

            x1 = (float)(x0 + barX / 2.0);
            y1 = (float)(y0 - barY / 2.0);
            x2 = (float)(x0 - tickX / 2.0);
            y2 = (float)(y0 + tickY / 2.0);
            g.DrawLine(pen, originX, originY, x1 + 0.5f, y1 + 0.5f);
            g.DrawLine(pen, originX, originY, x2 + 0.5f, y2 + 0.5f);

            //вывод единицы масштабированния
            if (dx < 1000.0)
            {
                // The unit text shows centimetres below 1 metre (dx times 100), metres below 1000,
                // and kilometres above that (dx divided by 1000). Values from 1 up to 5 metres use
                // their own format.
                if (dx < 1.0)
                    s = string.Format(global::ResourceStringTable.GetString(10812), dx * 100.0, this.titleCentiMeter);
                else
                    s = dx < 5.0 ? string.Format(global::ResourceStringTable.GetString(10826), dx, this.titleMeter) : string.Format(global::ResourceStringTable.GetString(10817), dx, this.titleMeter);
            }
            else
                s = string.Format(global::ResourceStringTable.GetString(10817), dx / 1000.0, this.titleKiloMeter);

            SizeF size = g.MeasureString(s, fontReserved);
            // The current transform is saved so that it can be put back after the rotated text is
            // drawn.
            Matrix matrix = g.Transform;
            g.TranslateTransform(originX, originY);
            // Rotating the X axis by rotation plus bearing minus 90 degrees makes it point along
            // the bar vector (sin, minus cos), so both labels run along the bar.
            g.RotateTransform((float)(angle + bearing - 90.0));
            g.DrawString(global::ResourceStringTable.GetString(10847), fontReserved, textReservedColor, 2f, 2f);
            // The unit label is placed so that it ends at the bar's end, dy pixels along the
            // rotated axis.
            g.DrawString(s, fontReserved, textReservedColor, (float)(dy - (double)size.Width), 2f);
            g.Transform = matrix;
            matrix.Dispose();
        }

        private void ResetHintState()
        {
            // Without an active controller the timers are left as they are; they are stopped only
            // when a hint is being reset.
            if (mapToolTipController == null)
                return;

            mapToolTipController.HideHint();
            mapToolTipController = null;
            hoverTimer.Enabled = false;
            animationTimer.Enabled = false;
        }

        private void SetPanelState(bool visible)
        {
            // The requested visibility is stored in the timer's Tag. Turning Enabled off and on
            // restarts the WinForms timer's countdown even if it was already running.
            hoverTimer.Tag = visible;
            hoverTimer.Enabled = false;
            hoverTimer.Enabled = true;
            if (!visible)
            {
                // The animation timer is restarted only when hiding.
                animationTimer.Enabled = false;
                animationTimer.Enabled = true;
            }
        }

        private void ShowToolTip(Image image, string ToolTip, string Title, float x, float y)
        {
            // Any hint already shown is hidden before the default controller takes over, so that
            // two hints never stay open at once.
            if (mapToolTipController != null)
                mapToolTipController.HideHint();
            mapToolTipController = defaultToolTipController;

            // The anchor is converted to screen coordinates and then made relative to that
            // screen's working area, which is what the half-width and half-height tests compare
            // against.
            Point anchorPoint = PointToScreen(new Point((int)x, (int)y));
            Screen screen = Screen.FromPoint(anchorPoint);
            Rectangle workingArea = screen.WorkingArea;
            x = anchorPoint.X - workingArea.X;
            y = anchorPoint.Y - workingArea.Y;
            int halfWidth = workingArea.Width >> 1;
            int halfHeight = workingArea.Height >> 1;
            int hintOffset = 10;

            ToolTipLocation location;
            // In the upper half the hint opens downward, and the anchor is raised by 20 pixels. In
            // the left half it opens to the right. For example, (300, 200) on a 1920 by 1040 area
            // gives BottomRight with the anchor at (290, 180).
            if (y < halfHeight)
            {
                if (x < halfWidth)
                {
                    location = ToolTipLocation.BottomRight;
                    anchorPoint.X -= hintOffset;
                }
                else
                {
                    location = ToolTipLocation.BottomLeft;
                    anchorPoint.X += hintOffset;
                }
                anchorPoint.Y -= 2 * hintOffset;
            }
            else if (x < halfWidth)
            {
                location = ToolTipLocation.TopRight;
                anchorPoint.X -= hintOffset;
            }
            else
            {
                location = ToolTipLocation.TopLeft;
                anchorPoint.X += hintOffset;
            }

            if (image != null)
            {
                // With an image, a SuperTip carries the title, text and picture.
                toolTipSetupArgs.Title.Text = Title;
                toolTipSetupArgs.Contents.Text = ToolTip;
                toolTipSetupArgs.Contents.Image = image;
                hoverToolTip.Setup(toolTipSetupArgs);
                toolTipShowArgs.SuperTip = hoverToolTip;
            }
            else
            {
                // The SuperTip is cleared so that the plain title and text are used instead of a
                // SuperTip left over from an earlier call.
                toolTipShowArgs.SuperTip = null;
                toolTipShowArgs.ToolTip = ToolTip;
                toolTipShowArgs.Title = Title;
            }
            toolTipShowArgs.ToolTipLocation = location;
            toolTipShowArgs.ShowBeak = true;
            mapToolTipController.ShowHint(toolTipShowArgs, anchorPoint);
        }

        private static object FindPrmDescription(SortedDictionary<string, object> knownSensors, SortedDictionary<string, DevSwitchPrmStatusInfo> switchParam, DevPrmInfo prmInfo, out object value)
        {
            // The label built from prmInfo is the key in both dictionaries. A missing sensor
            // returns null, and value is then the dictionary default.
            string apiPropertyName = GetDevPrmLabel(prmInfo, true);
            if (!knownSensors.TryGetValue(apiPropertyName, out value))
                return null;

            DevSwitchPrmStatusInfo switchStatusParam = null;
            if (switchParam != null)
                switchParam.TryGetValue(apiPropertyName, out switchStatusParam);

            // A switch status with a non-blank description is returned in place of the sensor
            // value, so callers receive either a DevSwitchPrmStatusInfo or the raw value and must
            // test the type. The raw value is also always returned through value.
            if (switchStatusParam is null || string.IsNullOrWhiteSpace(switchStatusParam.description))
                return value;
            return switchStatusParam;
        }

        private void UpdateBarItemStates(object sender)
        {
            // The sender is expected to be a MapEditState. Each flag below drives one item's
            // Enabled state, with settingsMenuItem enabled when either of two flags is set.
            MapEditState state = sender as MapEditState;

            zoomInButton.Enabled = state.IsLoaded;
            panButton.Enabled = state.IsDirty;
            selectButton.Enabled = state.IsVisible;
            routeButton.Enabled = state.IsEnabled;
            fitButton.Enabled = state.IsSelected;
            viewMenuItem.Enabled = state.IsDragging;
            scaleItem.Enabled = !state.IsZoomed;
            // IsZoomed is reflected in the same way as SetConvertButtons reflects its argument.
            gridButton.Caption = state.IsZoomed ? titleAbortLine : titleConvertLine;

            printPreviewButton.Enabled = state.IsLocked;
            rotateLeftButton.Enabled = state.IsLocked;
            printButton.Enabled = state.IsEditing;
            colorSettingsButton.Enabled = state.IsEditing;
            measureMenuItem.Enabled = state.IsHighlighted;
            aboutButton.Enabled = state.IsExpanded;
            measureClearButton.Enabled = state.IsHidden;
            rotateRightButton.Enabled = state.IsReadOnly;
            centerButton.Enabled = state.IsRecording;
            saveButton.Enabled = state.IsResizing;
            openFileButton.Enabled = state.IsRotating;
            labelSettingsButton.Enabled = state.IsActive;
            gridSettingsButton.Enabled = state.IsPinned;
            closeButton.Enabled = state.IsMoving;

            settingsMenuItem.Enabled = state.IsMoving || state.IsPinned;
            // An empty Guid disables reset. The identifier and the start point are stored in Tags
            // for the click handlers to read.
            resetButton.Enabled = state.Identifier != Guid.Empty;
            resetButton.Tag = state.Identifier;
            printButton.Tag = state.StartPoint;
            helpButton.Enabled = state.IsFrozen;

            if (!(state.EndPoint is null))
            {
                tilesMenuItem.Enabled = true;
                tilesMenuItem.Tag = state.CoordinateView;
                double latitude = state.EndPoint.Latitude;
                double longitude = state.EndPoint.Longitude;
                if (state.CoordinateView == ChpEditViewGeoСoordinates.DegreesMinutes)
                {
                    // Each handler is detached while EditValue is set in code and reattached
                    // afterwards, so filling the editor does not fire
                    // CoordinateItem_EditValueChanged.
                    tileSizeItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    tileSizeSpin.IsFloatValue = false;
                    tileSizeItem.EditValue = Math.Floor(latitude);
                    tileSizeItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    tileOffsetItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    // Minutes are the fractional degrees times 60, rounded to 6 places. For
                    // example, 55.75 gives 55 and 45. Because Math.Floor is used, -55.75 gives -56
                    // and 15.
                    tileOffsetItem.EditValue = Math.Round((latitude - Math.Floor(latitude)) * 60.0, 6);
                    tileOffsetItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    tileOffsetItem.Visibility = BarItemVisibility.Always;
                    lineWidthItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    lineWidthSpin.IsFloatValue = false;
                    lineWidthItem.EditValue = Math.Floor(longitude);
                    lineWidthItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    lineColorItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    lineColorItem.EditValue = Math.Round((longitude - Math.Floor(longitude)) * 60.0, 6);
                    lineColorItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    lineColorItem.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    tileSizeItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    // In decimal mode the spins accept fractions and the minute editors are
                    // hidden.
                    tileSizeSpin.IsFloatValue = true;
                    tileSizeItem.EditValue = Math.Round(latitude, 6);
                    tileSizeItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    tileOffsetItem.Visibility = BarItemVisibility.Never;
                    lineWidthItem.EditValueChanged -= new EventHandler(CoordinateItem_EditValueChanged);
                    lineWidthSpin.IsFloatValue = true;
                    lineWidthItem.EditValue = Math.Round(longitude, 6);
                    lineWidthItem.EditValueChanged += new EventHandler(CoordinateItem_EditValueChanged);
                    lineColorItem.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {
                tilesMenuItem.Enabled = false;
            }

            // An index of -1 disables the menu and leaves the editor value untouched. Otherwise
            // the value is set with its handler detached.
            if (state.SelectedIndex > -1)
            {
                toolsMenuItem.Enabled = true;
                zoomItem.EditValueChanged -= new EventHandler(ZoomItem_EditValueChanged);
                zoomItem.EditValue = state.SelectedIndex;
                zoomItem.EditValueChanged += new EventHandler(ZoomItem_EditValueChanged);
            }
            else
            {
                toolsMenuItem.Enabled = false;
            }

            if (state.HoverIndex > -1)
            {
                mapTypeMenuItem.Enabled = true;
                mapTypeItem.EditValueChanged -= new EventHandler(MapTypeItem_EditValueChanged);
                mapTypeItem.EditValue = state.HoverIndex;
                mapTypeItem.EditValueChanged += new EventHandler(MapTypeItem_EditValueChanged);
            }
            else
            {
                mapTypeMenuItem.Enabled = false;
            }
        }

        private void SetConvertButtons(bool converting)
        {
            // While a conversion runs, scaleItem is disabled and the button caption switches to
            // the abort title.
            scaleItem.Enabled = !converting;
            gridButton.Caption = converting ? titleAbortLine : titleConvertLine;
        }

        private void UpdateMenuItems(object sender)
        {
            ScanState state = sender as ScanState;

            objectsItem.Enabled = state.IsBanned;
            drawNameItem.Enabled = state.IsOpen;
            routeWidthItem.Enabled = state.IsOpen;
            ObjectMenu.Enabled = state.IsPaused;
            exportImageButton.Enabled = state.IsQueued;

            int[] slots = state.Slots;
            // When Slots is null, the existing object menu is kept unchanged.
            if (slots == null)
                return;

            // The menu is cleared before it is filled, so that entries from earlier calls do not
            // pile up.
            ClearObjectMenu();
            FillObjectMenu(slots, state.CurrentSlot);
        }
    }
}
