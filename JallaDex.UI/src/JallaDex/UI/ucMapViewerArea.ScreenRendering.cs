/*
 * Renders the map viewer's picture off screen and copies it onto the control. StartMapRender
 * snapshots the viewport and each layer's resolved value into a RenderState and starts a
 * ProgressWorker. The worker's DoWork handler calls BuildMapBitmap, which draws base tiles, extra
 * layers, graticule, overlays, labels, scale bar and title. OnRenderCompleted keeps a copy without
 * cars in mapBuffer, draws cars onto the result and blits it. PaintMapToScreen later redraws only
 * the cars from mapBuffer, so it needs the bitmaps and cached state that a finished render leaves
 * behind.
 */
namespace JallaDex.UI
{
    using AGInterfaces;
    using GeoClasses;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class ucMapViewerArea : UserControl
    {
        /// <summary>
        /// Refreshes the moving car layer without re-rendering the map, by compositing cars over
        /// the car-free copy in mapBuffer.
        /// </summary>
        private void PaintMapToScreen()
        {
            // Drawing into overlayBitmap rather than mapBuffer keeps mapBuffer free of cars, so
            // the next call can draw them at new positions without leaving old ones behind.
            Graphics graphics = Graphics.FromImage(this.overlayBitmap);
            graphics.DrawImage(this.mapBuffer, 0, 0);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // cachedState and activeViewport are the tag and viewport of the last completed
            // render, assigned in OnRenderCompleted, so cars line up with the map currently in
            // mapBuffer.
            this.Context.DrawCars(graphics, this.mapScale, this.activeViewport, this.cachedState);
            graphics.Dispose();
            Graphics screen = this.CreateGraphics();
            this.canvasPainter.DrawBitmap(new HandleRef(screen, screen.GetHdc()), this.overlayBitmap);
            screen.Dispose();
        }

        private void StartMapRender(bool reuseBuffer, bool partialUpdate)
        {
            // While isInitialized is true, no render is started and the screen keeps its current
            // content.
            if (this.isInitialized)
            {
                return;
            }
            this.isEnabled = true;
            this.bufferBitmap = null;
            // The content position is saved before the layer data and layer values are read, so
            // they describe the same viewport state.
            this.MapViewport.SaveContentPosition();
            object layerData = this.MapViewport.GetLayerData();
            // values[i] belongs to mapLayers[i]; BuildMapBitmap pairs items and values by index.
            object[] values = new object[this.mapLayers.Length];
            for (int i = 0; i < this.mapLayers.Length; i++)
            {
                values[i] = this.mapLayers[i].ResolveValue(this.MapViewport, layerData, this.mapScale, partialUpdate);
            }
            object[] items = null;
            // Cached items are passed only for MapTileLoader and RasterMapLayer viewports; any
            // other viewport gets null.
            if ((this.MapViewport is MapTileLoader) || (this.MapViewport is RasterMapLayer))
            {
                items = this.cachedItems;
            }
            // The state is built from copies of the current field values, so the worker reads this
            // snapshot rather than fields that may change while it runs.
            RenderState state = new RenderState(base.Width, base.Height, layerData, this.MapViewport, reuseBuffer, this.IsReadOnly, this.mapScale, this.backgroundColor, this.mapLayers, values, this.backColor, this.isSnapEnabled, partialUpdate, this.Context.AllowPickup, items, this.alphaLevel);
            this.mapDrawer = new ProgressWorker();
            this.mapDrawer.WorkerSupportsCancellation = true;
            this.mapDrawer.DoWork += new DoWorkEventHandler(this.OnRenderDoWork);
            this.mapDrawer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRenderCompleted);
            this.mapDrawer.ProgressChanged += new ProgressChangedEventHandler(this.OnRenderProgress);
            this.mapDrawer.StartWork(state, this.cursorState);
        }

        private void OnRenderProgress(object sender, ProgressChangedEventArgs e)
        {
            // A progress value of -1 marks a busy signal rather than a percentage; the cursor
            // changes only when cursorOverridden is set.
            if (e.ProgressPercentage == -1)
            {
                if (this.cursorOverridden)
                {
                    this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                }
            }
        }

        private void OnRenderDoWork(object sender, DoWorkEventArgs e)
        {
            RenderState argument = (RenderState) e.Argument;
            // The finished bitmap rides back in the same RenderState through e.Result, where
            // OnRenderCompleted reads it.
            argument.Icon = this.BuildMapBitmap(sender as ProgressWorker, argument);
            e.Result = argument;
        }

        private void OnRenderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // mapDrawer is cleared before the error check, so a failed render still leaves no
            // worker recorded.
            this.mapDrawer = null;
            if (e.Error != null)
            {
                return;
            }
            ProgressWorker worker = sender as ProgressWorker;
            RenderState state = e.Result as RenderState;
            // The change is committed before the cancellation check, so cancelled renders commit
            // their Payload as well.
            this.MapViewport.TryCommitChange(state.Payload, state.IsActive);
            if (worker.CancellationRequested)
            {
                // A cancelled render is shown only when ReportDelay is 100 and no mapBuffer exists
                // yet, that is, when no finished map has been shown before.
                if (worker.ReportDelay == 100)
                {
                    if (this.mapBuffer == null)
                    {
                        Bitmap image = state.Icon;
                        if (!state.IsHighlighted)
                        {
                            Graphics graphics = Graphics.FromImage(image);
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                            this.Context.DrawCars(graphics, this.mapScale, state.Source, state.Tag);
                            graphics.Dispose();
                        }
                        Graphics screen = this.CreateGraphics();
                        this.canvasPainter.DrawBitmap(new HandleRef(screen, screen.GetHdc()), image);
                        screen.Dispose();
                    }
                }
                // After a cancellation, TryRefresh and PaintMap take over deciding what is shown
                // next.
                this.TryRefresh(false);
                this.PaintMap(Rectangle.Empty);
                return;
            }
            this.bufferBitmap = state.Icon;
            if (!state.IsHighlighted)
            {
                long ms = state.Timer.ElapsedMilliseconds;
                // Renders slower than 250 ms set isDirty; for example 300 ms gives true and 200 ms
                // gives false.
                this.isDirty = ms > 250;
                object tag = state.Tag;
                MapViewport source = state.Source;
                // mapBuffer and overlayBitmap always share the render's size, since
                // PaintMapToScreen copies one onto the other at 0,0.
                if (this.mapBuffer != null)
                {
                    if ((this.mapBuffer.Width != this.bufferBitmap.Width) || (this.mapBuffer.Height != this.bufferBitmap.Height))
                    {
                        this.mapBuffer.Dispose();
                        this.mapBuffer = new Bitmap(this.bufferBitmap.Width, this.bufferBitmap.Height);
                        this.overlayBitmap.Dispose();
                        this.overlayBitmap = new Bitmap(this.bufferBitmap.Width, this.bufferBitmap.Height);
                    }
                }
                else
                {
                    this.mapBuffer = new Bitmap(this.bufferBitmap.Width, this.bufferBitmap.Height);
                    this.overlayBitmap = new Bitmap(this.bufferBitmap.Width, this.bufferBitmap.Height);
                }
                // The copy into mapBuffer happens before cars are drawn onto bufferBitmap, which
                // keeps the clean map that PaintMapToScreen reuses.
                Graphics graphics3 = Graphics.FromImage(this.mapBuffer);
                graphics3.DrawImage(this.bufferBitmap, 0, 0);
                graphics3.Dispose();
                graphics3 = Graphics.FromImage(this.bufferBitmap);
                graphics3.SmoothingMode = SmoothingMode.AntiAlias;
                graphics3.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                this.cachedState = tag;
                this.activeViewport = source;
                this.Context.DrawCars(graphics3, this.mapScale, this.activeViewport, this.cachedState);
                graphics3.Dispose();
            }
            Graphics screenGraphics = this.CreateGraphics();
            this.canvasPainter.DrawBitmap(new HandleRef(screenGraphics, screenGraphics.GetHdc()), this.bufferBitmap);
            screenGraphics.Dispose();
            // Highlighted renders neither update mapBuffer nor restart the stopwatch.
            if (!state.IsHighlighted)
            {
                this.renderStopwatch = Stopwatch.StartNew();
            }
            if (this.cursorOverridden)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Returns cachedBitmap normally, or baseBitmap when the base render was cancelled; both
        /// are fields reused by later calls.
        /// </summary>
        private Bitmap BuildMapBitmap(ProgressWorker worker, RenderState state)
        {
            Pen pen = new Pen(Color.Black);
            Font font = new Font(ResourceStringTable.GetString(10990), 8f, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(state.Background);
            object tag = state.Tag;
            MapViewport source = state.Source;
            // Index and Level serve as the bitmap width and height here, as DrawGraticule also
            // uses them.
            if ((this.cachedBitmap.Width != state.Index) || (this.cachedBitmap.Height != state.Level))
            {
                this.cachedBitmap.Dispose();
                this.cachedBitmap = new Bitmap(state.Index, state.Level);
            }
            Bitmap result = this.cachedBitmap;
            source.GetLayerIndex(tag);
            Graphics graphics;
            // When the last base render completed and IsVisible is set, the stored base image is
            // copied instead of rendering tiles again.
            if (this.isBufferCurrent && state.IsVisible)
            {
                graphics = Graphics.FromImage(result);
                graphics.DrawImage(this.baseBitmap, 0, 0);
            }
            else
            {
                if ((this.baseBitmap.Width != state.Index) || (this.baseBitmap.Height != state.Level))
                {
                    this.baseBitmap.Dispose();
                    this.baseBitmap = new Bitmap(state.Index, state.Level);
                }
                graphics = Graphics.FromImage(this.baseBitmap);
                graphics.Clear(state.Foreground);
                // The source's return value goes into Payload, which OnRenderCompleted commits.
                state.Payload = source.RenderTile(this.baseBitmap, tag, worker);
                object[] parameters = state.Parameters;
                if (parameters != null)
                {
                    int offset = state.Offset;
                    RenderMapLayer(parameters, offset, this.baseBitmap, source, tag, worker);
                }
                graphics.Dispose();
                // On cancellation the incomplete baseBitmap becomes the result and isBufferCurrent
                // is cleared, so the next render redraws the base rather than reusing it.
                if (worker.PollCancellation())
                {
                    this.isBufferCurrent = false;
                    result = this.baseBitmap;
                    graphics = Graphics.FromImage(result);
                }
                else
                {
                    this.isBufferCurrent = true;
                    graphics = Graphics.FromImage(result);
                    graphics.DrawImage(this.baseBitmap, 0, 0);
                }
            }
            // Graticule lines are drawn without antialiasing; smoothing is switched on only for
            // the overlays and text that follow.
            graphics.SmoothingMode = SmoothingMode.None;
            if (state.IsSelected)
            {
                this.DrawGraticule(graphics, worker, state, font, brush, pen);
            }
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            ShellHost[] items = state.Items;
            object[] values = state.Values;
            Color background = state.Background;
            // Values must hold at least as many entries as Items, matched by index.
            for (int i = 0; i < items.Length; i++)
            {
                items[i].DrawOverlay(graphics, values[i], background, worker);
            }
            // Labels are skipped once cancellation is requested, though overlays are always drawn.
            if (!worker.PollCancellation())
            {
                for (int j = 0; j < items.Length; j++)
                {
                    items[j].DrawLabel(graphics, values[j], worker);
                }
            }
            // DrawScaleBar gets the pen as DrawGraticule left it, dashed and in the background
            // color, when both run.
            if (state.IsLocked)
            {
                this.DrawScaleBar(graphics, worker, state, font, brush, pen);
            }
            this.DrawMapTitle(graphics, null, state, font, brush);
            // Only the Graphics and drawing tools are disposed; the returned bitmap stays owned by
            // its field.
            graphics.Dispose();
            pen.Dispose();
            font.Dispose();
            brush.Dispose();
            return result;
        }

        /// <summary>
        /// Picks grid spacings wide enough to be readable, then draws dashed meridians and
        /// parallels with degree labels along the top and left edges.
        /// </summary>
        private void DrawGraticule(Graphics graphics, ProgressWorker worker, RenderState state, Font font, SolidBrush brush, Pen pen)
        {
            object tag = state.Tag;
            MapViewport source = state.Source;
            float width = state.Index;
            float height = state.Level;
            BorderFrameMap frame = source.CreateBorderFrame(width, height, tag);
            if (frame == null)
            {
                return;
            }
            // These steps stay in force when no zoom step passes the spacing test.
            double lngStep = 180.0;
            double latStep = 90.0;
            PointDouble origin = new PointDouble();
            PointDouble point = new PointDouble();
            // Both zoom-step arrays hold flat pairs, so the pair count is half the length.
            int fineCount = this.ZoomStepsFine.Length / 2;
            int coarseCount = this.ZoomStepsCoarse.Length / 2;
            source.DrawPoint(this.ZoomStepsFine[0], this.ZoomStepsFine[1], origin, tag);
            // The first and last pairs are not tested; the first coarse pair whose projected
            // horizontal distance from the origin exceeds 64 pixels supplies the longitude step.
            for (int i = 1; i < coarseCount - 1; i++)
            {
                source.DrawPoint(this.ZoomStepsCoarse[2 * i], this.ZoomStepsCoarse[2 * i + 1], point, tag);
                if (point.Longitude - origin.Longitude > 64.0)
                {
                    lngStep = this.ZoomStepsCoarse[2 * i + 1];
                    break;
                }
            }
            for (int i = 1; i < fineCount - 1; i++)
            {
                source.DrawPoint(this.ZoomStepsFine[2 * i], this.ZoomStepsFine[2 * i + 1], point, tag);
                // Vertical spacing is measured as the origin's coordinate minus the point's, and
                // the first fine pair exceeding 64 pixels supplies the latitude step.
                if (origin.Latitude - point.Latitude > 64.0)
                {
                    latStep = this.ZoomStepsFine[2 * i];
                    break;
                }
            }
            pen.Color = state.Background;
            pen.Width = 1f;
            pen.DashStyle = DashStyle.Dash;
            string text;
            // Starts at the first multiple of the step at or above minLng; for minLng -7.3 and
            // step 5, Ceiling(-1.46) is -1, giving -5.
            double lng = Math.Ceiling(frame.minLng / lngStep) * lngStep;
            while (lng <= frame.maxLng)
            {
                if (worker.PollCancellation())
                {
                    return;
                }
                source.DrawPoint(0.0, lng, origin, tag);
                float x = (float) origin.Longitude;
                graphics.DrawLine(pen, x, 0f, x, height);
                // The line is drawn before this test, but its label is dropped and the loop ends
                // once fewer than 48 pixels remain to the right edge.
                if (x > width - 48f)
                {
                    break;
                }
                double absLng = Math.Abs(lng);
                if (lngStep >= 1.0)
                {
                    text = string.Format(ResourceStringTable.GetString(10999), (int) absLng);
                }
                else
                {
                    int degrees = (int) absLng;
                    // Minutes are rounded to nearest; at 10.995 degrees, 0.995 * 60 + 0.5 is 60.2,
                    // which truncates to 60 and carries to 11 degrees 0 minutes.
                    int minutes = (int) ((absLng - degrees) * 60.0 + 0.5);
                    if (minutes == 60)
                    {
                        degrees++;
                        minutes = 0;
                    }
                    text = string.Format(ResourceStringTable.GetString(11007), degrees, minutes);
                }
                graphics.DrawString(text, font, brush, x + 2f, 2f);
                lng += lngStep;
            }
            // Same rounding to a multiple of the step as for longitude, applied to minLat.
            double lat = Math.Ceiling(frame.minLat / latStep) * latStep;
            while (lat <= frame.maxLat)
            {
                if (worker.PollCancellation())
                {
                    return;
                }
                source.DrawPoint(lat, 0.0, origin, tag);
                float y = (float) origin.Latitude;
                graphics.DrawLine(pen, 0f, y, width, y);
                // Lines within 15 pixels of the bottom edge get no label, leaving room for the
                // text below them.
                if (height - y > 15f)
                {
                    double absLat = Math.Abs(lat);
                    if (latStep >= 1.0)
                    {
                        text = string.Format(ResourceStringTable.GetString(10999), (int) absLat);
                    }
                    else
                    {
                        int degrees = (int) absLat;
                        int minutes = (int) ((absLat - degrees) * 60.0 + 0.5);
                        if (minutes == 60)
                        {
                            degrees++;
                            minutes = 0;
                        }
                        text = string.Format(ResourceStringTable.GetString(11007), degrees, minutes);
                    }
                    graphics.DrawString(text, font, brush, 2f, y + 2f);
                }
                lat += latStep;
            }
        }

        /// <summary>
        /// Builds the title from titleMapLevel and the layer order, then right-aligns it near the
        /// top.
        /// </summary>
        private void DrawMapTitle(Graphics graphics, string text, RenderState state, Font font, SolidBrush brush)
        {
            string title = string.Format(ResourceStringTable.GetString(10761), this.titleMapLevel, state.Source.GetLayerOrder(state.Tag));
            int index = state.Source.GetLayerIndex(state.Tag);
            // A negative layer index adds an extra suffix string to the title.
            if (index < 0)
            {
                title = title + ResourceStringTable.GetString(10771);
            }
            if (!string.IsNullOrEmpty(text))
            {
                title = title + text;
            }
            SizeF ef = graphics.MeasureString(title, font);
            // The right edge sits 5 pixels inside the width; with width 800 and text 120 wide,
            // drawing starts at x 675.
            graphics.DrawString(title, font, brush, state.Index - 5 - ef.Width, 20f);
        }
    }
}
