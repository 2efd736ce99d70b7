/*
 * Keeps the state used to draw one vehicle on the map: its route segment, waypoints, distances,
 * photos, derived colors, current position, work-zone ellipse and the text shown for it. The main
 * constructor stores identity and route data first. When view properties are given, it copies
 * their settings and derives colors and the ellipse from them. It then picks a start position and
 * builds the display name, so these last steps see every field already set. The copy constructor
 * duplicates a vehicle's state, and Reset drops its route-dependent data.
 */
using System;
using System.Runtime.InteropServices;
using AGInterfaces;
using AGInterfaces.UI;
using System.Drawing;
using GeoClasses;
using AGInterfaces.Extenders;

namespace JallaDex.UI
{
    /// <summary>
    /// Класс для хранения информации об изображении картографической информации
    /// </summary>
    public class CarInfoForMap
    {
        internal TripSegment RouteData;
        internal ImageProperties[] Images;
        internal Image[] Photos;
        internal string Alias;
        internal bool IsActive;
        internal Guid VehicleId;
        internal Guid DeviceId;
        internal Guid SessionId;
        internal int Index;
        internal object Number;
        internal Color BaseColor;
        internal Color TextColor;
        internal Color BorderColor;
        internal Color FillColor;
        internal Color HighlightColor;
        internal IntermediateCoordinates[] Waypoints;
        internal double[] Distances;
        internal MapPosition Position;
        internal double Radius;
        internal TimeZoneInfo TimeZone;
        internal IntermediateCoordinates EllipseCoordinates;
        internal string Label;
        internal bool IsBlinking;
        internal bool IsEnabled;
        /// <summary>
        /// Filled only by UpdateDisplayName; BuildLabel joins it with displaySuffix.
        /// </summary>
        private string displayName;
        private string displaySuffix;
        /// <summary>
        /// Overwritten by the id passed to SetColors; the constructor passes -1, so it stays -1
        /// until SetColors is called with another id.
        /// </summary>
        internal int Priority = -1;

        /// <summary>
        /// With a null viewProperties, Alias and Number stay null, Radius stays 0, colors keep
        /// their defaults and no ellipse is computed, so the name falls back to Label and Index.
        /// </summary>
        internal CarInfoForMap(TripSegment routeData, ViewProperties viewProperties, bool isActive, Guid vehicleId, Guid deviceId, Guid sessionId, 
            int index, string label, Coordinates[] waypoints, double[] distances, Image[] photos, bool isEnabled)
        {
            IsActive = isActive;
            VehicleId = vehicleId;
            DeviceId = deviceId;
            SessionId = sessionId;
            Index = index;
            Label = label;
            RouteData = routeData;
            SetWaypoints(waypoints);
            Distances = distances;
            Photos = photos;
            IsEnabled = isEnabled;
            if (viewProperties != null)
            {
                IsBlinking = viewProperties.blinking;
                TimeZone = viewProperties.timeZoneInfo;
                Images = ShellHost.CopyImageProperties(viewProperties.images);
                Alias = viewProperties.alias;
                Radius = viewProperties.workZone;
                Number = viewProperties.number;
                // UpdateEllipse must follow the Radius assignment above because it reads Radius.
                SetColors(viewProperties.cursorColor, -1);
                UpdateEllipse();
            }
            else
            {
                TimeZone = TimeZoneInfo.Local;
            }
            SetPosition(null);
            UpdateDisplayName();
        }

        /// <summary>
        /// Every field is copied by plain assignment, so the array fields and RouteData refer to
        /// the same objects as the source: changing an element through one instance shows in the
        /// other, while Reset on one only clears that instance's own fields.
        /// </summary>
        internal CarInfoForMap(CarInfoForMap carInfoForMap)
        {
            Images = carInfoForMap.Images;
            Alias = carInfoForMap.Alias;
            IsActive = carInfoForMap.IsActive;
            VehicleId = carInfoForMap.VehicleId;
            DeviceId = carInfoForMap.DeviceId;
            SessionId = carInfoForMap.SessionId;
            Index = carInfoForMap.Index;
            RouteData = carInfoForMap.RouteData;
            Priority = carInfoForMap.Priority;
            BaseColor = carInfoForMap.BaseColor;
            TextColor = carInfoForMap.TextColor;
            BorderColor = carInfoForMap.BorderColor;
            FillColor = carInfoForMap.FillColor;
            HighlightColor = carInfoForMap.HighlightColor;
            Waypoints = carInfoForMap.Waypoints;
            Distances = carInfoForMap.Distances;
            Radius = carInfoForMap.Radius;
            TimeZone = carInfoForMap.TimeZone;
            EllipseCoordinates = carInfoForMap.EllipseCoordinates;
            Photos = carInfoForMap.Photos;
            Position = carInfoForMap.Position;
            Label = carInfoForMap.Label;
            Number = carInfoForMap.Number;
            displayName = carInfoForMap.displayName;
            displaySuffix = carInfoForMap.displaySuffix;
            IsBlinking = carInfoForMap.IsBlinking;
            IsEnabled = carInfoForMap.IsEnabled;
        }

        /// <summary>
        /// Null or empty input returns early and keeps whatever Waypoints already held, which is
        /// null on a new instance.
        /// </summary>
        internal void SetWaypoints(Coordinates[] paths)
        {
            if (paths == null || paths.Length == 0)
            {
                return;
            }
            Waypoints = new IntermediateCoordinates[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                Waypoints[i].SetIntermediateCoordinates(paths[i].latitude, paths[i].longitude);
            }
        }

        /// <summary>
        /// An ellipse is built only when Radius is above zero and a route segment exists; it is
        /// centred on RouteData.Coordinates, not on Position. For example, with Radius 0 the
        /// ellipse is only marked not ready.
        /// </summary>
        internal void UpdateEllipse()
        {
            double length = Radius;
            double radius = 0;

            if (length > radius && RouteData != null)
            {
                Mathematics.AxesEllipse(RouteData.Coordinates.Latitude, RouteData.Coordinates.Longitude, Radius, ref EllipseCoordinates);
                return;
            }
            EllipseCoordinates.IsReady = false;
        }

        /// <summary>
        /// A given track point wins and its Index is carried over. Otherwise the first point of the
        /// trip is used and Index keeps its default. With no trip or no points, Position becomes
        /// null.
        /// </summary>
        internal void SetPosition(TrackPointInfo trackPoint)
        {
            if (trackPoint != null)
            {
                Coordinates coords = trackPoint.Coordinates;
                Position = new MapPosition(coords.latitude, coords.longitude, trackPoint.Timestamp, trackPoint.Color, trackPoint.Run) { Index = trackPoint.Index };
                return;
            }
            if (RouteData == null || RouteData.Trip == null || RouteData.Trip.trackPoints == null || RouteData.Trip.trackPoints.Length == 0)
            {
                Position = null;
                return;
            }
            TrackPoint firstPoint = RouteData.Trip.trackPoints[0];
            Position = new MapPosition(firstPoint.coordinates.latitude, firstPoint.coordinates.longitude, firstPoint.udt, firstPoint.cursorColor, firstPoint.run);
        }

        /// <summary>
        /// Returns displayName, with displaySuffix appended when withSuffix is true.
        /// </summary>
        internal string BuildLabel(bool withSuffix)
        {
            if (withSuffix == true)
            {
                return displayName + displaySuffix;
            }
            else
            {
                return displayName;
            }      
        }

        /// <summary>
        /// Identity, colors, display name and EllipseCoordinates are left untouched, and the
        /// ellipse is not recomputed.
        /// </summary>
        internal void Reset()
        {
            Position = null;
            RouteData = null;
            Waypoints = null;
            Distances = null;
            Photos = null;
        }

        /// <summary>
        /// Runs only from the main constructor, so later changes to Alias, Label, Number or Index
        /// do not refresh the name. A non-blank Alias wins outright. Otherwise Number is appended
        /// to Label after a resource separator. With no Number, an Index of 0 or more goes into the
        /// suffix, formatted by a resource string and prefixed by the separator only when a label
        /// exists. Example: Label "Truck", Number null, Index 3 gives displayName "Truck" and a
        /// suffix holding the separator and the formatted 3.
        /// </summary>
        private void UpdateDisplayName()
        {
            if (!String.IsNullOrWhiteSpace(Alias))
            {
                displayName = Alias;
                displaySuffix = String.Empty;
            }
            else
            {
                string suffix = String.Empty;
                string name = String.IsNullOrWhiteSpace(Label) ? String.Empty : Label;
                if (Number != null)
                {
                    if (name.Length > 0)
                    {
                        name = name + ResourceStringTable.GetString(17815) + Number.ToString();
                    }
                    else
                    {
                        name = Number.ToString();
                    }
                }
                else
                {
                    if (Index > -1)
                    {
                        if (name.Length > 0)
                        {
                            suffix = ResourceStringTable.GetString(17815) + Index.ToString(ResourceStringTable.GetString(17811));
                        }
                        else
                        {
                            suffix = Index.ToString(ResourceStringTable.GetString(17811));
                        }
                    }
                }

                displayName = name;
                displaySuffix = suffix;
            }
        }

        internal void SetColors(Color color, int id)
        {
            Priority = id;
            BaseColor = color;
            // Weighted brightness test on the 0–255 channels scaled by 100; the threshold 12800
            // equals 128 times 100. Yellow (255,255,0) gives 7650+15045=22695, so the text is
            // black; blue (0,0,255) gives 2805, so the text is white.
            TextColor = 30 * color.R + 59 * color.G + 11 * color.B > 12800 ? Color.Black : Color.White;
            BorderColor = ColorExtenders.mixedColor(color, Color.Black, 50);
            // Fill uses alpha 30 and highlight uses alpha 100 out of 255, so both are translucent
            // tints of the same base color.
            FillColor = System.Drawing.Color.FromArgb(30, color);
            HighlightColor = System.Drawing.Color.FromArgb(100, color);
        }

        /// <summary>
        /// Prints the full label, suffix included.
        /// </summary>
        public override string ToString()
        {
            return BuildLabel(true);
        }
    }
}
