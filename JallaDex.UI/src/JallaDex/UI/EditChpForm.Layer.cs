using System;
using JallaDex;

namespace JallaDex.UI
{
	// The geofence editor's hook-up to the edit layer (written from its callers: the map panel shows the form with
	// the layer set, and calls Detach when it closes): the layer's settings are shown, its callbacks reach the form.
	public partial class EditChpForm
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetStyleValues(ChpEditMode.Chp, MapController.Alpha, MapController.LastLineColor, MapController.InvalidColor, MapController.LastLineWidth, string.Empty);
			SetStyleValues(ChpEditMode.Line, MapController.Alpha, MapController.LastLineColor, MapController.InvalidColor, MapController.LastLineWidth, string.Empty);
			spinContextId.Value = MapController.ContextId;
			trackMinSegmentLength.Value = (int)MapController.MinSegmentLength;
			checkInternalPolygone.Checked = MapController.IsInternalPolygone;
			checkCloseStartEnd.Checked = MapController.IsCloseStartEndTrack;
			checkShowLabels.Checked = MapController.ShowLabels;
			checkCanEdit.Checked = MapController.CanEdit;
			checkCanDelete.Checked = MapController.CanDelete;
			checkEditing.Checked = MapController.IsEditing;
			foreach (DevExpress.XtraBars.BarCheckItem item in coordinateItems)
				item.Checked = (ChpEditViewGeoСoordinates)item.Tag == MapController.ViewGeoCoordinates;
			MapController.PrimaryLabel = SetConvertingLine;
			MapController.MarkerSymbol = EnableModeControls;
			MapController.ParamsApplied = OnObjectAdded;
			MapController.AreaHatch = measure => ShowMeasurements(measure as CoordinatePair);
			MapController.IconSymbol = ResetCounters;
			// The page of the mode last used; selecting it starts that mode (the first page only starts it here).
			if (MapController.EditMode == ChpEditMode.Line)
				tabControl.SelectedTabPage = tabPageLine;
			else
				SetEditMode(ChpEditMode.Chp);
		}

		/// <summary>The layer's callbacks no longer reach the form; the layer keeps where the form stood.</summary>
		internal void Detach()
		{
			MapController.PrimaryLabel = null;
			MapController.MarkerSymbol = null;
			MapController.ParamsApplied = null;
			MapController.AreaHatch = null;
			MapController.IconSymbol = null;
			MapController.EditFormLocation = Location;
		}
	}
}
