using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
	/// <summary>
	/// The geofence check window (written from its caller, ucModulMap): the errors found in the edited geofences and
	/// lines (a geofence's name and what is wrong: a self-intersection, a repeated point, crossing polygons), one a
	/// row; double-clicking an error asks the map to show its point up close (mapView).
	/// </summary>
	internal class CheckGeoFenceForm : XtraForm
	{
		/// <summary>Show the map at a point (latitude, longitude) at a scale in degrees per pixel.</summary>
		internal delegate void MapViewHandler(double latitude, double longitude, double scale);

		/// <summary>Degrees per pixel an error's point is shown at: about a metre a pixel.</summary>
		internal const double CloseViewScale = 1e-5;

		private readonly ListBoxControl errorList;

		internal event MapViewHandler mapView;

		public CheckGeoFenceForm()
		{
			errorList = new ListBoxControl { Name = "errorList", Dock = DockStyle.Fill };
			errorList.DoubleClick += ErrorList_DoubleClick;
			Controls.Add(errorList);
			Name = "CheckGeoFenceForm";
			ShowInTaskbar = false;
		}

		/// <summary>Lists the errors (an error reads as its geofence's name and its description or kind).</summary>
		internal void LoadErrors(ErrorMarker[] errors)
		{
			errorList.Items.Clear();
			foreach (ErrorMarker error in errors)
				errorList.Items.Add(error);
		}

		private void ErrorList_DoubleClick(object sender, EventArgs e)
		{
			ErrorMarker error = errorList.SelectedItem as ErrorMarker;
			if (error != null && error.Point != null)
				mapView?.Invoke(error.Point.Latitude, error.Point.Longitude, CloseViewScale);
		}
	}
}
