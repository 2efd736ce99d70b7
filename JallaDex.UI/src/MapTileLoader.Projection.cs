/*
 * Converts between geographic coordinates and screen positions for an online tile map service, and
 * derives the visible frame, zoom level and background color from it. ProjectPoint fits a
 * coordinate span into a given size, stores the chosen level in contentScale, and returns the
 * point at the span's vertical screen midpoint. ProjectPointInverse reuses that stored level and
 * does not change it. SetMapTypes filters the offered types down to those related to the current
 * mapType, and SetReloadTileState uses that filtered list to enable the filter menu items.
 */
using AGInterfaces;
using System.Collections.Generic;
using System.Drawing;
using JallaDex.UI;
using GeoClasses;
using InternetMaps;

internal partial class MapTileLoader : MapViewport
{
	/// <summary>
	/// For each axis where the projected map extent exceeds the view, that axis's bounds come from
	/// the geo position of the view edges; otherwise the service's full bound is kept. Example:
	/// width 800, mapWidth 2000, height at least mapHeight takes the third branch, so longitudes
	/// come from screen x 0 and 800.
	/// </summary>
	private BorderFrameMap CalculateBorderFrame(IInternetMaps e, SettingsInternetMaps settings, float width, float height)
	{
		if (e == null || settings == null)
		{
			return null;
		}
		PointDouble minPoint = new PointDouble();
		PointDouble maxPoint = new PointDouble();
		e.GeoToScreen(e.MinLat, e.MinLng, minPoint, settings);
		e.GeoToScreen(e.MaxLat, e.MaxLng, maxPoint, settings);
		double mapWidth = maxPoint.Longitude - minPoint.Longitude;
		// After GeoToScreen, Latitude holds screen Y and Longitude holds screen X, so the
		// min-latitude corner is subtracted as the lower edge.
		double mapHeight = minPoint.Latitude - maxPoint.Latitude;
		if (height < mapHeight && width < mapWidth)
		{
			// minPoint and maxPoint are reused as outputs: the bottom-left view corner gives the
			// minimum and the top-right corner gives the maximum.
			e.ScreenToGeo(minPoint, 0.0, height, settings);
			e.ScreenToGeo(maxPoint, width, 0.0, settings);
			return new BorderFrameMap(minPoint.Latitude, minPoint.Longitude, maxPoint.Latitude, maxPoint.Longitude);
		}
		if (height < mapHeight)
		{
			// Only latitudes are read from these conversions; the longitudes stay at the service's
			// full range.
			double centerX = (maxPoint.Longitude + minPoint.Longitude) / 2.0;
			e.ScreenToGeo(minPoint, centerX, height, settings);
			e.ScreenToGeo(maxPoint, centerX, 0.0, settings);
			return new BorderFrameMap(minPoint.Latitude, e.MinLng, maxPoint.Latitude, e.MaxLng);
		}
		if (width < mapWidth)
		{
			double centerY = (maxPoint.Latitude + minPoint.Latitude) / 2.0;
			e.ScreenToGeo(minPoint, 0.0, centerY, settings);
			e.ScreenToGeo(maxPoint, width, centerY, settings);
			return new BorderFrameMap(e.MinLat, minPoint.Longitude, e.MaxLat, maxPoint.Longitude);
		}
		return new BorderFrameMap(e.MinLat, e.MinLng, e.MaxLat, e.MaxLng);
	}

	/// <summary>
	/// With no service the background is black; otherwise the service supplies the color for the
	/// current mapType.
	/// </summary>
	internal override Color GetBackgroundColor()
	{
		int num;
		if (MapService != null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return MapService.GetColorLabels(new SettingsInternetMaps
			{
				MapType = mapType
			});
		}
		return Color.Black;
	}

	/// <summary>
	/// Returns the smaller of the two per-axis levels. An axis with zero span yields int.MaxValue
	/// so it never wins, and callers treat int.MaxValue from both axes as no usable level. Example:
	/// lngZoom 12 and latZoom 10 give 10.
	/// </summary>
	private static int ComputeZoomLevel(IInternetMaps e, InternetMapType type, double lat1, double lat2, double height, double lng1, double lng2, double width)
	{
		int lngZoom;
		if (lng2 != lng1)
		{
			lngZoom = e.ZoomConverter((lng2 - lng1) / width);
		}
		else
		{
			lngZoom = int.MaxValue;
		}
		int latZoom = lat1 != lat2 ? e.ZoomConverter(lat1, lat2, height, new SettingsInternetMaps
		{
			MapType = type
		}) : int.MaxValue;
		if (latZoom <= lngZoom)
		{
			return latZoom;
		}
		return lngZoom;
	}

	/// <summary>
	/// With zero mouse offsets, projects both latitudes at the center longitude, then converts the
	/// screen point halfway between their Y values back to geo. The result is the vertical screen
	/// midpoint, not necessarily the mean of lat1 and lat2.
	/// </summary>
	private static PointDouble ComputeBoundaryPoint(IInternetMaps e, InternetMapType type, double lat1, double lat2, double lng1, double lng2, int level)
	{
		SettingsInternetMaps settings = new SettingsInternetMaps
		{
			DeltaMouseX = 0,
			DeltaMouseY = 0,
			Level = level,
			MapType = type
		};
		double centerLng = (lng1 + lng2) / 2.0;
		PointDouble point = new PointDouble();
		e.GeoToScreen(lat2, centerLng, point, settings);
		double secondY = point.Latitude;
		e.GeoToScreen(lat1, centerLng, point, settings);
		double firstY = point.Latitude;
		double x = point.Longitude;
		e.ScreenToGeo(point, x, (firstY + secondY) / 2.0, settings);
		return point;
	}

	internal override PointDouble ProjectPoint(double lat1, double lat2, double height, double lng1, double lng2, double width)
	{
		if (MapService == null)
		{
			return null;
		}
		int level = ComputeZoomLevel(MapService, mapType, lat1, lat2, height, lng1, lng2, width);
		// A zero span on both axes returns lat2/lng2 unchanged and leaves contentScale as it was.
		if (level == int.MaxValue)
		{
			return new PointDouble
			{
				Latitude = lat2,
				Longitude = lng2
			};
		}
		// Stored so that IsPointInRange and ProjectPointInverse work at this level.
		contentScale = level;
		return ComputeBoundaryPoint(MapService, mapType, lat1, lat2, lng1, lng2, contentScale);
	}

	internal override PointDouble ProjectPointInverse(double lat1, double lat2, double height, double lng1, double lng2, double width)
	{
		if (MapService == null)
		{
			return null;
		}
		int level = ComputeZoomLevel(MapService, mapType, lat1, lat2, height, lng1, lng2, width);
		if (level == int.MaxValue)
		{
			return new PointDouble
			{
				Latitude = lat2,
				Longitude = lng2
			};
		}
		// The stored level is used only when it is at most the computed one; otherwise the result
		// is null.
		if (contentScale <= level)
		{
			return ComputeBoundaryPoint(MapService, mapType, lat1, lat2, lng1, lng2, contentScale);
		}
		return null;
	}

	/// <summary>
	/// Without a service both removal checks return false; otherwise InsideCard decides.
	/// </summary>
	internal override bool CanRemovePoint(double latitude, double longitude)
	{
		int num;
		if (MapService != null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return num == 0 && MapService.InsideCard(latitude, longitude);
	}

	internal override bool CanRemoveIntermediate(IntermediateCoordinates e)
	{
		int num;
		if (MapService != null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return num == 0 && MapService.InsideCard(e);
	}

	/// <summary>
	/// Projects with the current scroll offsets and level. Points exactly on a view edge count as
	/// out of range.
	/// </summary>
	internal override bool IsPointInRange(double latitude, double longitude)
	{
		if (MapService == null)
		{
			return false;
		}
		if (!MapService.InsideCard(latitude, longitude))
		{
			return false;
		}
		SettingsInternetMaps settings = new SettingsInternetMaps
		{
			DeltaMouseX = contentLeft,
			DeltaMouseY = contentTop,
			Level = contentScale,
			MapType = mapType
		};
		PointDouble point = new PointDouble();
		MapService.GeoToScreen(latitude, longitude, point, settings);
		if (!(point.Latitude > 0.0))
		{
			return false;
		}
		if (!(point.Longitude > 0.0))
		{
			return false;
		}
		if (!(point.Latitude < ViewHeight))
		{
			return false;
		}
		return point.Longitude < ViewWidth;
	}

	internal static bool IsParentMapType(int e)
	{
		return OnLineMapInfoArray.IsParent((InternetMapType)e);
	}

	/// <summary>
	/// A null or empty array clears AvailableMapTypes. Returns whether MapTypes changed.
	/// </summary>
	internal bool SetMapTypes(int[] e)
	{
		if (e != null && e.Length != 0)
		{
			AvailableMapTypes = new InternetMapType[e.Length];
			for (int i = 0; i < e.Length; i++)
			{
				AvailableMapTypes[i] = (InternetMapType)e[i];
			}
		}
		else
		{
			AvailableMapTypes = null;
		}
		return UpdateSelectedMapTypes();
	}

	/// <summary>
	/// Keeps the available types related to mapType, in their original order. Returns true only
	/// when MapTypes actually changes, and the comparison is order-sensitive. An empty selection
	/// becomes null rather than an empty array.
	/// </summary>
	private bool UpdateSelectedMapTypes()
	{
		if (AvailableMapTypes == null)
		{
			if (MapTypes == null)
			{
				return false;
			}
			MapTypes = null;
			return true;
		}
		List<InternetMapType> selected = new List<InternetMapType>();
		for (int i = 0; i < AvailableMapTypes.Length; i++)
		{
			InternetMapType type = AvailableMapTypes[i];
			if (OnLineMapInfoArray.IsParentAndChild(mapType, type))
			{
				selected.Add(type);
			}
		}
		if (selected.Count > 0)
		{
			InternetMapType[] types = selected.ToArray();
			if (MapTypes != null)
			{
				if (MapTypes.Length != types.Length)
				{
					MapTypes = types;
					return true;
				}
				for (int j = 0; j < types.Length; j++)
				{
					if (MapTypes[j] != types[j])
					{
						MapTypes = types;
						return true;
					}
				}
				return false;
			}
			MapTypes = types;
			return true;
		}
		if (MapTypes == null)
		{
			return false;
		}
		MapTypes = null;
		return true;
	}

	internal override void UpdateToolbarState(ucModulMap e)
	{
		e.disable3DCheck.Enabled = false;
		e.viewSubItem.Enabled = false;
		e.layersSubItem.Enabled = false;
		e.hideVmPoiCheck.Enabled = false;
		e.mapSourceSubItem.Enabled = true;
		e.filterSubItem.Enabled = true;
		// Playback is enabled only when data rows are loaded.
		e.playbackSubItem.Enabled = e.loadedDataRows.Count > 0;
		SetReloadTileState(e);
	}

	/// <summary>
	/// When MapTypes is null, both items end up disabled.
	/// </summary>
	internal void SetReloadTileState(ucModulMap e)
	{
		bool anyWithoutReload = false;
		bool anyWithReload = false;
		if (MapTypes != null)
		{
			for (int i = 0; i < MapTypes.Length; i++)
			{
				if (OnLineMapInfoArray.IsReloadTileEnabled(MapTypes[i]))
				{
					anyWithReload = true;
				}
				else
				{
					anyWithoutReload = true;
				}
			}
		}
		e.filterActiveItem.Enabled = anyWithoutReload;
		e.filterInvertItem.Enabled = anyWithReload;
	}

	internal override void Initialize()
	{
		// Stops workers and cancels pending tile loads; no map state is reset here.
		StopWorkers();
		CancelTileLoad();
		StopWorker();
	}
}
