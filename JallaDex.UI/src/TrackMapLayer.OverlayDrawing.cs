using System;
using System.Drawing;

using AGInterfaces;
using GeoClasses;

using JallaDex.UI;

internal sealed partial class TrackMapLayer : ShellHost {
	/// <summary>
	/// Draws status icons of the track together with their captions.
	/// </summary>
	/// <param name="statusInfos">Statuses to be drawn.</param>
	/// <param name="carInfo">Car the statuses belong to (its time zone is used for times).</param>
	/// <param name="worker">Background work used to check for cancellation.</param>
	/// <param name="state">Display options of the car.</param>
	/// <param name="context">Drawing context.</param>
	private void DrawTrackStatuses(TrackStatusesInfo[] statusInfos, CarInfoForMap carInfo, ProgressWorker worker, CarDisplayState state, DrawContext context)
	{
		if ( statusInfos == null)
		{
			return;
		}

		var graphics     = context.Canvas;
		var brush        = context.TextBrush;
		brush.Color      = Color.White;
		var anchor       = context.Anchor;
		var rect         = default(Rectangle);
		var viewport     = context.Projector;
		var lockObject   = context.LockObject;
		var left         = context.MaxX;
		var top          = context.MaxY;
		var right        = context.CenterX;
		var bottom       = context.CenterY;
		var showCaption  = state.ShowPhotos;
		var showTimes    = state.ShowMarker;
		var showDuration = state.IsFocused;
		var isLocked     = state.IsLocked;
		var opacity      = state.Opacity;
		using ( var font = new Font( ResourceStringTable.GetString(23002), 8f))

		for ( var i = 0; i < statusInfos.Length; i++)
		{
			// Cancellation is polled on every second item to limit the polling cost on large
			// tracks; the same pattern repeats in the inner loops.
			if ( i % 2 == 0  &&  worker != null  &&  worker.PollCancellation())
			{
				return;
			}

			var info             = statusInfos[i];
			var firstStatusIndex = info.firstStatusIndex;
			var lastStatusIndex  = info.lastStatusIndex;
			var trackStatuses    = info.trackStatuses;
			if ( trackStatuses == null)
			{
				continue;
			}

			for ( var j = 0; j < trackStatuses.Length; j++)
			{
				if ( j % 2 == 0  &&  worker != null  &&  worker.PollCancellation())
				{
					return;
				}

				var statusGroup = trackStatuses[j] as AGInterfaces.UI.TrackStatuses;
				if ( statusGroup == null)
				{
					continue;
				}

				var images = statusGroup.images == null  ||  statusGroup.images.Length == 0  ?  null  :  statusGroup.images;
				var statusPoints = ((AGInterfaces.TrackStatuses)statusGroup).statuses;
				if ( images == null  ||  statusPoints == null)
				{
					continue;
				}

				var enabled = ((AGInterfaces.TrackStatuses)statusGroup).onState;
				var image   = images[0];
				int width, height;
				// Images may be shared with another drawing thread, so size reads and draws are
				// done under a lock on the image itself.
				lock( image)
				{
					width     = image.Width;
					height    = image.Height;
					rect.Size = image.Size;
				}

				var alignment = ((AGInterfaces.TrackStatuses)statusGroup).imageAlignment;
				var offsetX   = AlignScaleX[(int)alignment] * width;
				var offsetY   = AlignScaleY[(int)alignment] * height;
				// Halved after the offsets are computed, so the caption starts at the horizontal
				// middle of the icon while the offsets use the full width.
				width >>= 1;

				var backColor = ((AGInterfaces.TrackStatuses)statusGroup).color;
				// Weighted luma (30/59/11 per 100) against 12800, i.e. 128 on a 0..255 scale:
				// black text on light backgrounds, white on dark. Example: pure yellow (255,255,0)
				// gives 22695, so black.
				var foreColor = 30 * backColor.R + 59 * backColor.G + 11 * backColor.B > 12800  ?  Color.Black  :  Color.White;

				for ( var k = 0; k < statusPoints.Length; k++)
				{
					if ( k % 2 == 0  &&  worker != null  &&  worker.PollCancellation())
					{
						return;
					}

					var statusPoint = statusPoints[k];
					var coordinates = statusPoint.coordinates;
					viewport.DrawPoint( coordinates.latitude, coordinates.longitude, anchor, lockObject);
					var x = (float)anchor.Longitude;
					var y = (float)anchor.Latitude;
					// Strict bounds: points exactly on the edge are skipped as well as those
					// outside.
					if ( !(left < x  &&  x < right  &&  top < y  &&  y < bottom))
					{
						continue;
					}

					// Images are stacked with a 2-pixel diagonal offset; the last image starts
					// furthest right and up so the first image lands at the aligned position.
					// Example: three images give shift 4, drawn at +4/-4, +2/-2, then 0/0.
					var shift  = (images.Length - 1) * 2;
					var imageX = (int)(x - offsetX) + shift;
					var imageY = (int)(y - offsetY) - shift;
					// Drawn last to first so images[0] ends on top, and rect keeps the position of
					// images[0] for the caption below.
					for ( var n = images.Length - 1; n > -1; n--)
					{
						image  = images[n];
						rect.X = imageX;
						rect.Y = imageY;
						lock( image)
						{
							graphics.DrawImageUnscaledAndClipped( image, rect);
						}
						imageX -= 2;
						imageY += 2;
					}

					var index = statusPoint.index;
					string caption, startText, endText, durationText;
					// In this mode the duration becomes the head of the caption and the label
					// follows between two resource strings, so no separate duration line is drawn.
					if ( isLocked  &&  showCaption  &&  showDuration)
					{
						durationText = string.Empty;
						caption      = (statusPoint.end - statusPoint.start).ToString();
						var label    = FormatStatusLabel( k, j, enabled, index, firstStatusIndex, lastStatusIndex, statusPoints.Length);
						caption      = caption + ResourceStringTable.GetString(23011) + label + ResourceStringTable.GetString(23020);
					}
					else
					{
						caption = showCaption
							?	FormatStatusLabel( k, j, enabled, index, firstStatusIndex, lastStatusIndex, statusPoints.Length)
							:	string.Empty;

						durationText = showDuration
							?	DurationLabel + (statusPoint.end - statusPoint.start).ToString()
							:	string.Empty;
					}

					if ( showTimes)
					{
						// Times are shown in the car's time zone when known, otherwise in the
						// local time zone of this machine; statusPoint.start and end are treated
						// as UTC.
						if ( carInfo != null)
						{
							startText = LabelPrimary + TimeZoneInfo.ConvertTimeFromUtc( statusPoint.start, carInfo.TimeZone).ToString( ResourceStringTable.GetString(23022));
							endText   = EndLabel     + TimeZoneInfo.ConvertTimeFromUtc( statusPoint.end,   carInfo.TimeZone).ToString( ResourceStringTable.GetString(23022));
						}
						else
						{
							startText = LabelPrimary + statusPoint.start.ToLocalTime().ToString( ResourceStringTable.GetString(23022));
							endText   = EndLabel     + statusPoint.end.ToLocalTime().ToString( ResourceStringTable.GetString(23022));
						}
					}
					else
					{
						startText = endText = string.Empty;
					}

					var statusCaption = statusPoint.caption;
					if ( !string.IsNullOrEmpty( statusCaption))
					{
						if ( showCaption)
						{
							// With extra lines below, the status caption gets its own line;
							// otherwise the label is merged into one line using a format string.
							caption = showDuration  ||  showTimes
								?	statusCaption + Environment.NewLine + caption
								:	statusCaption + string.Format( ResourceStringTable.GetString(23032), caption);
						}
						else
						{
							caption = statusCaption;
						}
					}

					var sizeOfCaption  = string.IsNullOrEmpty( caption)       ?  SizeF.Empty  :  graphics.MeasureString( caption, font);
					var sizeOfStart    = string.IsNullOrEmpty( startText)     ?  SizeF.Empty  :  graphics.MeasureString( startText, font);
					var sizeOfEnd      = string.IsNullOrEmpty( endText)       ?  SizeF.Empty  :  graphics.MeasureString( endText, font);
					var sizeOfDuration = string.IsNullOrEmpty( durationText)  ?  SizeF.Empty  :  graphics.MeasureString( durationText, font);

					// lengthen
					var max = sizeOfCaption.Width > sizeOfStart.Width  ?  sizeOfCaption.Width  :  sizeOfStart.Width;
					max = max > sizeOfEnd.Width       ?  max  :  sizeOfEnd.Width;
					max = max > sizeOfDuration.Width  ?  max  :  sizeOfDuration.Width;

					// Nothing to draw when every text is empty, so no background box is painted
					// either.
					if ( max <= 0f)
					{
						continue;
					}

					// Texts are stacked downward from the bottom edge of images[0], starting at
					// its horizontal middle.
					float captionLeft = rect.X + width;
					float captionTop  = rect.Y + height;

					// Opacity below 255 keeps the status color but makes the box translucent; at 0
					// the box is skipped entirely.
					if ( opacity < 255) {
						brush.Color = Color.FromArgb( opacity, backColor);
					} else {
						brush.Color = backColor;
					}

					if ( opacity > 0) {
						graphics.FillRectangle( brush, captionLeft, captionTop, max, sizeOfCaption.Height + sizeOfStart.Height + sizeOfEnd.Height + sizeOfDuration.Height);
					}

					// The shared brush is left holding the text color; callers that reuse
					// context.TextBrush set their own color first, as line 31 does.
					brush.Color = foreColor;
					if ( !sizeOfCaption.IsEmpty) {
						graphics.DrawString( caption, font, brush, captionLeft, captionTop);
						captionTop += sizeOfCaption.Height;
					}

					if ( !sizeOfStart.IsEmpty) {
						graphics.DrawString( startText, font, brush, captionLeft, captionTop);
						captionTop += sizeOfStart.Height;
					}

					if ( !sizeOfEnd.IsEmpty) {
						graphics.DrawString( endText, font, brush, captionLeft, captionTop);
						captionTop += sizeOfEnd.Height;
					}

					if ( !sizeOfDuration.IsEmpty) {
						graphics.DrawString( durationText, font, brush, captionLeft, captionTop);
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws photo points.
	/// </summary>
	/// <param name="photos">Photo points.</param>
	/// <param name="worker">Background work used to check for cancellation.</param>
	/// <param name="context">Drawing context.</param>
	private void DrawPhotos(PhotoInfo[] photos, ProgressWorker worker, DrawContext context)
	{
		if ( photos == null  ||  photos.Length == 0  ||  !context.ShowPhotos)
		{
			return;
		}

		var graphics     = context.Canvas;
		var viewport     = context.Projector;
		var lockObject   = context.LockObject;
		var minLongitude = context.MinLongitude;
		var minLatitude  = context.MinLatitude;
		var maxLongitude = context.MaxLongitude;
		var height       = context.Height;
		var anchor       = context.Anchor;
		var photoRectangle = new Rectangle( 0, 0, 16, 16);

		for ( var i = 0; i < photos.Length; i++)
		{
			if ( i % 10 == 0  &&  worker != null  &&  worker.PollCancellation())
			{
				return;
			}

			var coordinates = photos[i].Crds;
			viewport.DrawPoint( coordinates.latitude, coordinates.longitude, anchor, lockObject);
			var x = (int)anchor.Longitude;
			var y = (int)anchor.Latitude;
			// The photo icon is 16x16 and centered on the point by the -8 shift below.
			if ( minLongitude >= x  ||  x >= maxLongitude  ||  minLatitude >= y  ||  y >= height)
			{
				continue;
			}

			photoRectangle.X = x - 8;
			photoRectangle.Y = y - 8;
			// mapIcon is locked because the same image may be drawn from another thread.
			lock( mapIcon)
			{
				graphics.DrawImageUnscaledAndClipped( mapIcon, photoRectangle);
			}
		}
	}

	/// <summary>
	/// Draws filled areas.
	/// </summary>
	/// <param name="styles">Areas to be drawn.</param>
	/// <param name="worker">Background work used to check for cancellation.</param>
	/// <param name="context">Drawing context.</param>
	private void DrawRoutes(PhotoStyle[] styles, ProgressWorker worker, DrawContext context)
	{
		if ( styles == null  ||  styles.Length == 0)
		{
			return;
		}

		var graphics     = context.Canvas;
		var viewport     = context.Projector;
		var lockObject   = context.LockObject;
		var minLongitude = context.MinLongitude;
		var minLatitude  = context.MinLatitude;
		var maxLongitude = context.MaxLongitude;
		var height       = context.Height;
		var anchor       = context.Anchor;
		var startPoint   = context.StartPoint;
		var brush        = context.TextBrush;

		for ( var i = 0; i < styles.Length; i++)
		{
			if ( i % 10 == 0  &&  worker != null  &&  worker.PollCancellation())
			{
				return;
			}

			var style = styles[i];
			if ( style == null)
			{
				continue;
			}

			viewport.DrawIntermediatePoint( style.MinCorner, anchor, lockObject);
			viewport.DrawIntermediatePoint( style.MaxCorner, startPoint, lockObject);
			// anchor holds the projected MinCorner and startPoint the projected MaxCorner; the
			// area is skipped only when its box lies wholly outside the view.
			if ( !(minLongitude < startPoint.Longitude)  ||  !(anchor.Longitude < maxLongitude)
					||  !(minLatitude < anchor.Latitude)  ||  !(startPoint.Latitude < height))
			{
				continue;
			}

			var width = startPoint.Longitude - anchor.Longitude;
			var depth = anchor.Latitude - startPoint.Latitude;
			// Areas smaller than 5 pixels in both directions are skipped as too small to see.
			if ( !(width > 5d)  &&  !(depth > 5d))
			{
				continue;
			}

			var vertices = style.Vertices;
			// With a worker, the style's own Points buffer is reused and overwritten; without one,
			// a new array is allocated for each call. Either way the loop count follows
			// points.Length, so it is expected to match vertices.Length.
			var points   = worker != null  ?  style.Points  :  new PointF[vertices.Length];
			for ( var p = 0; p < points.Length; p++)
			{
				if ( p % 10 == 0  &&  worker != null  &&  worker.PollCancellation())
				{
					return;
				}

				// anchor is reused as scratch output for every vertex, so its earlier corner value
				// is lost after this loop.
				viewport.DrawIntermediatePoint( vertices[p], anchor, lockObject);
				points[p].X = (float)anchor.Longitude;
				points[p].Y = (float)anchor.Latitude;
			}

			brush.Color = style.FillColor;
			graphics.FillPolygon( brush, points);
		}
	}

	private partial class DrawContext {
#if false // the same members as TrackMapLayer.NestedTypes.cs's part of DrawContext, which is built
		internal SymbolRenderer Context;

		/// <summary>
		/// Graphics object
		/// </summary>
		internal Graphics Canvas;

		internal int MinLongitude;
		internal int MinLatitude;
		internal int MaxLongitude;
		internal int Height;
		internal int MaxX;
		internal int MaxY;
		internal int CenterX;
		internal int CenterY;
#endif
		internal MapViewport Projector;

		/// <summary>
		/// Thread-safe locker for MapLayer thread
		/// </summary>
		internal object LockObject;

		internal bool ShowTimes;
		internal bool ShowNames;

		/// <summary>
		/// Display points as photos.
		/// </summary>
		internal bool ShowPhotos;
	}
}
