/*
 * Helper methods for the map viewer control: they switch the cursor, empty the object menu, report
 * polygon-construction and auto-select errors, refresh the copy-details button and pass the
 * selected car's route time window to other modules. ExportReportToModules stores that window in
 * the shared period field before the request modules run, and only then calls LoadModuleObjects
 * for each reader module. RenderMapLayer is static and takes the center, zoom and projection from
 * the viewport for the given state.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraBars;
using GeoClasses;

#endregion

namespace JallaDex.UI
{
	public partial class ucMapViewerArea : UserControl
	{
		#region Method
		private void ApplyCursor(Cursor cursor)
		{
			// The default cursor is applied once and then ignored until a non-default cursor
			// clears the flag, so two Default calls in a row set it only the first time.
			Boolean isDefault = cursor == Cursors.Default;
			if (isDefault)
			{
				if (cursorOverridden)
				{
					return;
				}
				this.Cursor = cursor;
				cursorOverridden = true;
			}
			else
			{
				cursorOverridden = false;
				this.Cursor = cursor;
			}
		}

		private void ClearObjectMenu()
		{
			// Index 0 is read on every pass, so the loop ends only if removing the item from the
			// bar manager also drops its link from the menu.
			while (ObjectMenu.LinksPersistInfo.Count > 0)
			{
				var item = ObjectMenu.LinksPersistInfo[0].Item;
				item.ItemClick -= OnRouteModeClick;
				BarManagerMain.Items.Remove(item);
			}
		}

		private void ShowConstructionError(eErrorConstructionPolygon error, String message)
		{
			// The message argument is shown only for Other, and values not listed here show
			// nothing.
			switch (error)
			{
				case eErrorConstructionPolygon.ErrorWidthPen:
				ShowMessage(titleErrorWidthPen, titleErrorConstructionPolygon);
				break;

				case eErrorConstructionPolygon.ErrorPointOfLine:
				ShowMessage(titleErrorPointsLine, titleErrorConstructionPolygon);
				break;

				case eErrorConstructionPolygon.Other:
				ShowMessage(message, titleErrorConstructionPolygon);
				break;
			}
		}

		private void ExportReportToModules()
		{
			// Nothing is exported unless route mode is on and the car, its position and its route
			// data all exist.
			if (Context.DrawMode != DrawModeCar.Route)
			{
				return;
			}
			if (Context.SelectedCar == null)
			{
				return;
			}
			if (Context.SelectedCar.Position == null)
			{
				return;
			}
			if (Context.SelectedCar.RouteData == null)
			{
				return;
			}

			var routeTime = TimeZoneInfo.ConvertTimeFromUtc(Context.SelectedCar.RouteData.StartTime, Context.SelectedCar.TimeZone);
			var positionTime = TimeZoneInfo.ConvertTimeFromUtc(Context.SelectedCar.Position.Timestamp, Context.SelectedCar.TimeZone);
			// The earlier time becomes the start, so a route start of 10:00 and a position at
			// 09:30 give the span 09:30 to 10:00.
			period = routeTime > positionTime
				? new ReportTimeSpan(positionTime, routeTime)
				: new ReportTimeSpan(routeTime, positionTime);
			var requestModules = Shell.GetModulesGuidArray(z => z.GuidFunc_MapRequestCollectionObjects());
			for (var i = 0; i < requestModules.Length; i++)
			{
				Shell.ExecuteByAnotherProvider((z) => { return z.FuncRequestCollectionObjects(period); }
					, requestModules[i]);
			}
			var readModules = Shell.GetModulesGuidArray(z => z.GuidFunc_MapReadCollectionObjects());
			for (var i = 0; i < readModules.Length; i++)
			{
				Shell.ExecuteByAnotherProvider(LoadModuleObjects, readModules[i]);
			}
		}

		private static void RenderMapLayer(Object[] items, Int32 index, Bitmap bitmap, MapViewport viewport,
			Object state, ProgressWorker worker)
		{
			var center = new PointDouble();
			// The same center, zoom and projection are used for every item in the loop.
			viewport.DrawRoutePoint(0d, 0d, center, state);
			var zoom = viewport.GetZoomFactorFor(state);
			var projection = viewport.GetProjection(state);
			for (var i = 0; i < items.Length; i++)
			{
				VectorMapControl.DrawMapImage(bitmap, index, items[i], center.Latitude, center.Longitude,
					zoom, projection, worker);
			}
		}

		private void ShowSelectObjectMessage(String message, Boolean hasData, Boolean asToolTip, Double x, Double y)
		{
			// When there is no data, the message is ignored and the no-data title is shown
			// instead.
			String text = hasData ? message : titleNoData;
			if (asToolTip)
			{
				ShowToolTip(null, text, titleMapSelectObject, (float)x, (float)y);
				SetPanelState(false);
			}
			else
			{
				ShowMessage(text, titleMapSelectObject);
			}
		}

		/// <summary>
		/// A null state disables the button, and the Tag keeps the state for the later copy.
		/// </summary>
		private void UpdateCopyButton(ImportState state)
		{
			((BarItem)CopyDetailsButton).Caption = titleCopyObjectDetails;
			((BarItem)CopyDetailsButton).Tag = state;
			((BarItem)CopyDetailsButton).Enabled = state != null;
		}

		private void RunAutoSelectMaps(String message)
		{
			// The error is logged and shown only once per pending auto-select, because the flag is
			// cleared first.
			if (!AutoSelectPending)
			{
				return;
			}
			AutoSelectPending = false;
			LogError(message);
			ShowMessage(message, titleErrorAutoSelectMaps);
		}
		#endregion
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
