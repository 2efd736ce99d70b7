/*
 * Manages a floating geofence-check window for this map module control, along with a few shared
 * helpers, private data holders and delegate types. ShowGeoFenceForm builds the window on first
 * use, restores its saved place and size, and reuses the open window for later error lists.
 * OnGeoFenceFormClosed saves the window's geometry and clears the field, so the next call builds a
 * new window. The window's mapView event is routed to SetMapView, which acts on the viewport held
 * by mapViewer.
 */
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GeoClasses;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
        #region CheckFenceForm

        /// <summary>
        /// A null array closes any open window and shows nothing. A non-null array either refreshes
        /// the open window or builds and shows a new one.
        /// </summary>
        private void ShowGeoFenceForm(ErrorMarker[] errors)
        {
	        if (errors == null)
	        {
		        // Closing raises FormClosed, so OnGeoFenceFormClosed saves the geometry and resets
		        // the field.
		        if (this.checkGeoFenceForm != null)
		        {
			        this.checkGeoFenceForm.Close();
		        }
		        return;
	        }

	        if (this.checkGeoFenceForm == null)
	        {
		        this.checkGeoFenceForm = new CheckGeoFenceForm();
		        this.checkGeoFenceForm.FormClosed += this.OnGeoFenceFormClosed;
		        this.checkGeoFenceForm.mapView += this.SetMapView;
		        this.mapViewer.Shell.TranslateForm(this.checkGeoFenceForm);

                // formLocation is empty until a window has closed once, so the first window opens
                // centred.
                if (this.formLocation.IsEmpty)
		        {
			        this.checkGeoFenceForm.StartPosition = FormStartPosition.CenterScreen;
		        }
		        else
		        {
			        this.checkGeoFenceForm.StartPosition = FormStartPosition.Manual;
                    this.checkGeoFenceForm.Location = this.formLocation;
		        }
	        }
	        else
	        {
		        // An open window only gets the new errors; its current place and size are kept.
		        this.checkGeoFenceForm.LoadErrors(errors);
                return;
	        }

            // -1 in either field means no size has been saved yet, so the form keeps its default
            // size.
            if (this.formWidth != -1 && this.formHeight != -1)
	        {
                this.checkGeoFenceForm.Width = this.formWidth;
                this.checkGeoFenceForm.Height = this.formHeight;
	        }

	        // Only the location is adjusted, against the bounds of the screen that holds this
	        // control, so a saved position from another screen layout is corrected.
	        this.checkGeoFenceForm.Bounds = this.checkGeoFenceForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

	        this.checkGeoFenceForm.LoadErrors(errors);
	        // Passing this control as the owner makes the window an owned, modeless form.
	        this.checkGeoFenceForm.Show(this);
        }

        /// <summary>
        /// Clearing the field here is what lets ShowGeoFenceForm know it must build a new window
        /// next time.
        /// </summary>
        private void OnGeoFenceFormClosed(object sender, FormClosedEventArgs e)
        {
	        this.formLocation = this.checkGeoFenceForm.Location;
	        this.formWidth = this.checkGeoFenceForm.Width;
	        this.formHeight = this.checkGeoFenceForm.Height;
	        this.checkGeoFenceForm = null;
        }

        private void SetMapView(double x, double y, double scale)
        {
	        // The scale and position are applied only when the viewport reports pending changes;
	        // otherwise the request is dropped.
	        if (!this.mapViewer.MapViewport.HasPendingChanges())
	        {
		        return;
	        }

	        this.mapViewer.MapViewport.SetScale(scale);
	        this.mapViewer.MapViewport.CanMoveTo(x, y);
	        this.mapViewer.Invalidate();
        }

		#endregion

        private MapViewport GetMapControl()
        {
	        return this.mapViewer.MapViewport;
        }
        
		#region Методы общие

		private void RefreshMapState()
		{
			this.LoadSelectedMap();
		}

        private bool IsSignalModuleActive(IAutoGRAPHModule module)
		{
		    // This is true only for a signal map module that is not the shell's current module.
		    return module is ISignalModuleMap && this.mapViewer.Shell.module != module;
        }
        #endregion

		#region Классы c# conv

	    /// <summary>
	    /// This holds one external map's size, offset, label and frame settings; Description starts
	    /// empty and is not set by the constructor.
	    /// </summary>
	    private class ExternalMapSettings
	    {
		    internal ExternalMapSettings(int width, int height, int offset, string label, ExternalMapOptions options, SettingsFrameMap frame)
		    {
			    this.ExternalOptions = options;
			    this.HeightValue = height;
			    this.WidthValue = width;
			    this.OffsetValue = offset;
			    this.SettingsFrame = frame;
			    this.Label = label;
		    }

		    internal ExternalMapOptions ExternalOptions;

		    internal string Label;

		    internal string Description = string.Empty;

		    internal int WidthValue;

		    internal int HeightValue;

		    internal int OffsetValue;

		    internal SettingsFrameMap SettingsFrame;
	    }

	    private class MapIndexState
	    {
		    internal MapIndexState(int first, int second, int third)
		    {
			    this.FirstIndex = first;
			    this.SecondIndex = second;
			    this.ThirdIndex = third;
		    }

		    internal int ThirdIndex;

		    internal int SecondIndex;

		    internal int FirstIndex;
	    }

	    private class MapLayerSettings
	    {
		    internal MapLayerSettings(object source, double scale, string name, bool isVisible, AGMapType mapType)
		    {
			    this.Source = source;
			    this.MapType = mapType;
			    this.Scale = scale;
			    this.Name = name;
			    this.IsVisible = isVisible;
		    }

		    internal object Source;

		    internal string Name;

		    internal AGMapType MapType = AGMapType.MapTypes;

		    internal bool IsVisible;

		    internal double Scale;

		    /// <summary>A failed load's message (carried in the name slot).</summary>
		    internal string ErrorMessage => Name;
	    }

        #endregion

        internal delegate void MapTypeSelector(ModeViewVehicle mode);

        internal delegate void GeoFenceCallback(ModeViewGeoFence mode);

        internal delegate void MapDisplayOption();

        internal delegate void CheckChangedHandler(bool isChecked);
    }
}
