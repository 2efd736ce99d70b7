/*
 * Toolbar and form event handlers for the map module, each mapping a bar item's checked state or
 * Tag onto mapViewer and its chpView or mapSettings, then rebuilding or invalidating the map only
 * when needed. The download and convert tool windows are created when their check item is turned
 * on and closed when it is turned off. Their closing handlers save location, size and other
 * settings into fields so the next opening restores them, then dispose the form and null the
 * field. The edit form closing handler asks about unsaved edits, may cancel the close, and
 * otherwise restores the toolbar and the geofence view mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace JallaDex.UI {
	/// <summary>
	/// Modul UI « Карта »
	/// </summary>
	public partial class ucModulMap : AGInterfaces.UI.ModuleControl {
        
        private void HandleEditFormClosing( object sender, FormClosingEventArgs e ) {
			bool hasEdits = mapViewer.chpView.IsEditable2();
			if ( hasEdits ) {
				// Cancel returns before any cleanup, so the edit form stays open and the reset
				// item is re-checked to match; Yes commits before closing, and No falls through to
				// the cleanup without committing.
				DialogResult answer = DevExpress.XtraEditors.XtraMessageBox.Show( changesSave, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
				switch ( answer ) {
					case DialogResult.Cancel:
						resetCheckItem.Checked = true;
						SetMapCheck( true );
						e.Cancel = true;
						return;
					case DialogResult.Yes:
						mapViewer.chpView.CommitEdit( false );
						break;
				}
			}
			
			// Re-enables the route item, the geofence submenu and every entry in GeoFenceItems.
			routeCheckItem.Enabled = true;
			geofenceSubItem.Enabled = true;
			int index = 0;
			while ( index < GeoFenceItems.Length ) {
				GeoFenceItems[ index ].Enabled = true;
				index++;
			}
			
			mapViewer.chpView.IsActive = resetCheckItem.Checked = false;
			SetMapCheck( false );
			chpEditForm.Detach();
			// The mode is read before Dispose, since the form field is nulled right after.
			ModeViewGeoFence previousMode = chpEditForm.ModeView;
			chpEditForm.Dispose();
			chpEditForm = null;
			if ( checkGeoFenceForm != null ) {
				checkGeoFenceForm.Close();
			}
			
			bool needRedraw = mapViewer.chpView.HasChanges();
			// GeoFenceItems is indexed by the enum's integer value, so its order must match
			// ModeViewGeoFence; when the viewer's mode differs from the form's, that mode is
			// raised again and the explicit rebuild below is skipped.
			if ( isMapLoaded && mapViewer.chpView.FenceViewMode != previousMode ) {
				RaiseGeoFenceChanged( previousMode, true );
				GeoFenceItems[ (int) previousMode ].Checked = true;
				needRedraw = false;
			}
			if ( needRedraw ) {
				mapViewer.RebuildMap();
				mapViewer.Invalidate();
			}
        }
        
        private void HandleInvertClick( object sender, ItemClickEventArgs e ) {
			// Clicks without a link are ignored.
			if ( e.Link == null ) return;
			// POI display is the inverse of the hide check, and redrawing waits until the viewport
			// is loaded.
			this.mapViewer.OverviewMap.ShowPoi = !hideVmPoiCheck.Checked;
			if ( mapViewer.MapViewport.IsLoaded ) { this.mapViewer.Invalidate(); }
		}
        
        private void HandleZoomChanging( object sender, ChangingEventArgs e ) {
            // The hint shows the new zoom level; the map is redrawn only when OpenSelectedMapFile
            // reports true.
            mapViewer.ZoomIndex = (int) e.NewValue;

            toolTipController.ShowHint( SetHintText( mapViewer.ZoomIndex ), levelOfDetailEdit.Caption );
            if ( OpenSelectedMapFile() ) {
                mapViewer.HasCarInfoMapReady();
                mapViewer.Invalidate();
            }
        }
        
        private void HandleMapTypeClick( object sender, ItemClickEventArgs e ) {
            BarCheckItem item = e.Item as BarCheckItem;
            AGMapType mapType = (AGMapType) item.Tag;
            List<AGMapType> mapTypes = this.mapViewer.availableMapTypes;

            // Checking a type turns selection on and adds the type once, since Contains guards
            // against duplicates. Unchecking removes it, and when the list becomes empty the
            // selection item is unchecked and disabled and the viewer stops being interactive. For
            // example, with types {A}, unchecking A gives count 0.
            if ( item.Checked ) {
				if ( !onOffSelectionCheck.Enabled ) onOffSelectionCheck.Enabled = true;
				if ( !onOffSelectionCheck.Checked ) mapViewer.IsInteractive = onOffSelectionCheck.Checked = true;
				if ( !mapTypes.Contains( mapType ) ) mapTypes.Add( mapType );
            } else {
                mapTypes.Remove( mapType );
				if ( mapTypes.Count == 0 ) mapViewer.IsInteractive = onOffSelectionCheck.Checked = onOffSelectionCheck.Enabled = false;
			}

            if ( OpenSelectedMapFile() ) {
                mapViewer.HasCarInfoMapReady();
                mapViewer.Invalidate();
            }
        }

        private void HandleOverlayClick( object sender, ItemClickEventArgs e ) {
			this.mapViewer.IsInteractive = onOffSelectionCheck.Checked;
			// AutoSelectPending is set before OpenSelectedMapFile runs.
			this.mapViewer.AutoSelectPending = true;
			if ( OpenSelectedMapFile() ) {
				this.mapViewer.HasCarInfoMapReady();
				this.mapViewer.Invalidate();
			}
		}
        
        private void HandleSettingClick( object sender, ItemClickEventArgs e ) {
			// Route visibility follows routeCheckItem, and the map is always rebuilt.
			mapViewer.chpView.IsVisible = routeCheckItem.Checked;
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}

        private void HandleDownloadClick( object sender, ItemClickEventArgs e ) {
            bool isChecked = ( e.Item as BarCheckItem ).Checked;
            // The item's new checked state decides between opening a fresh form and closing the
            // current one; closing runs HandleDownloadFormClosing.
            if ( isChecked ) {
				downloadMapForm = new DownloadMapForm();
				mapViewer.Shell.TranslateForm( downloadMapForm );
				downloadMapForm.SetAutoGraphShell( mapViewer.Shell );
				downloadMapForm.SelectTabPage( lastDownloadTabIndex );
				downloadMapForm.FormClosing += HandleDownloadFormClosing;
				// An empty saved location means no earlier closing, so the form is centered.
				if ( downloadFormLocation.IsEmpty ) {
					downloadMapForm.StartPosition = FormStartPosition.CenterScreen;
				} else {
					downloadMapForm.StartPosition = FormStartPosition.Manual;
					downloadMapForm.Location = downloadFormLocation;
				}
				// -1 marks a size not yet saved, so both dimensions are restored together or not
				// at all.
				if ( ( downloadFormWidth != -1 ) && ( downloadFormHeight != -1 ) ) {
					downloadMapForm.Width = downloadFormWidth;
					downloadMapForm.Height = downloadFormHeight;
				}
                // The restored location is adjusted against the bounds of the screen showing this
                // control.
                downloadMapForm.Bounds = downloadMapForm.Bounds.getCorrectedBounds( BoundsSpecified.Location, Screen.GetBounds( this ) );
                downloadMapForm.Show( this );
			} else {
				downloadMapForm.Close();
			}
		}

        private void HandleDownloadFormClosing( object sender, FormClosingEventArgs e ) {
			// While downloads run, No cancels the close and re-checks the item; Yes cancels the
			// downloads and closing continues.
			if ( !downloadMapForm.IsDownloadIdle() ) {
				if ( DevExpress.XtraEditors.XtraMessageBox.Show( changesDownloadMap, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
					downloadCheckItem.Checked = true;
					e.Cancel = true;
					return;
				} else {
					downloadMapForm.CancelDownloads();
				}
			}
            // Tab, size and location are saved before Dispose for the next opening.
            lastDownloadTabIndex = downloadMapForm.GetSelectedTabPage();
            downloadFormWidth = downloadMapForm.Width;
            downloadFormHeight = downloadMapForm.Height;
            downloadFormLocation = downloadMapForm.Location;
            downloadCheckItem.Checked = false;
            downloadMapForm.Dispose();
			downloadMapForm = null;
		}
        
        private void HandleConvertClick( object sender, ItemClickEventArgs e ) {
            bool isChecked = ( e.Item as BarCheckItem ).Checked;
            if ( isChecked ) {
				convertMapForm = new ConvertVectorMapForm();
				mapViewer.Shell.TranslateForm( convertMapForm );
				// The output directory starts from convertFormName and is written back on close,
				// so it persists between openings.
				convertMapForm.defaultOutputDir = convertFormName;
				convertMapForm.shell = mapViewer.Shell;
				convertMapForm.converter = mapViewer.OverviewMap;
				convertMapForm.indexNames = indexNames;
				convertMapForm.mapTitle = defaultMapTitle;
				convertMapForm.FormClosing += HandleConvertFormClosing;
				if ( convertFormLocation.IsEmpty ) {
					convertMapForm.StartPosition = FormStartPosition.CenterScreen;
				} else {
					convertMapForm.StartPosition = FormStartPosition.Manual;
					convertMapForm.Location = convertFormLocation;
				}
				convertMapForm.Bounds = convertMapForm.Bounds.getCorrectedBounds( BoundsSpecified.Location, Screen.GetBounds( this ) );
                convertMapForm.Show( this );
			} else {
				convertMapForm.Close();
			}
		}

        private void HandleConvertFormClosing( object sender, FormClosingEventArgs e ) {
			// While the converter is busy, No cancels the close and re-checks geoFenceCheckItem,
			// the item this handler also unchecks on close; Yes detaches the workers first.
			if ( !convertMapForm.IsIdle() ) {
				if ( DevExpress.XtraEditors.XtraMessageBox.Show( changesConvertingMap, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
					geoFenceCheckItem.Checked = true;
					e.Cancel = true;
					return;
				} else {
					convertMapForm.DetachWorkers();
				}
			}
			convertFormLocation = convertMapForm.Location;
			convertFormName = convertMapForm.defaultOutputDir;
			geoFenceCheckItem.Checked = false;
			convertMapForm.Dispose();
			convertMapForm = null;
		}
        
        private void HandleVehicleClick( object sender, ItemClickEventArgs e ) {
            // Visibility and activity of the settings both follow showNamesItem.
            mapViewer.mapSettings.IsVisible = mapViewer.mapSettings.IsActive = showNamesItem.Checked;
            if ( showNamesItem.Checked ) {
                editSubItem.Visibility = BarItemVisibility.Always;
                lengthStatus.Visibility = BarItemVisibility.Always;
                lengthStatus.Caption = MapSettings.LengthCaption;
                mapViewer.SetDrawNameValue();
                // When showing, the map is rebuilt only if the settings are selectable; when
                // hiding, it is rebuilt only if the settings report changes.
                if ( mapViewer.mapSettings.IsSelectable() ) {
                    mapViewer.RebuildMap();
                    mapViewer.Invalidate();
                }
            } else {
                // Hiding also hides routeEdit, which showing does not restore.
                routeEdit.Visibility = editSubItem.Visibility = lengthStatus.Visibility = BarItemVisibility.Never;
                if ( mapViewer.mapSettings.HasChanges() ) {
                    mapViewer.RebuildMap();
                    mapViewer.Invalidate();
                }
			}
		}
        
        private void HandleRouteModeClick( object sender, ItemClickEventArgs e ) {
            BarCheckItem item = e.Item as BarCheckItem;
            // The Tag holds the RouteMode, and a redraw happens only when SetRouteMode returns
            // true.
            if ( mapViewer.mapSettings.SetRouteMode( (RouteMode) item.Tag, mapViewer.MapViewport ) ) {
                mapViewer.RebuildMap();
                mapViewer.Invalidate();
            }
		}

        private void HandleLabelCheckChanged( object sender, ItemClickEventArgs e ) {
            // The vehicle-center check state is copied into isFixedBounds.
            isFixedBounds = vehicleCenterCheck.Checked;
        }

        private void HandleGeoFenceClick( object sender, ItemClickEventArgs e ) {
            bool needRedraw = false;
            // Choosing a geofence mode first forces routes visible.
            if ( !routeCheckItem.Checked ) {
                mapViewer.chpView.IsVisible = routeCheckItem.Checked = true;
                needRedraw = true;
            }
            ModeViewGeoFence mode = (ModeViewGeoFence) ( e.Item as BarCheckItem ).Tag;

            // A different mode is raised and the handler returns, skipping the rebuild even when
            // visibility just changed. Choosing the current mode with routes hidden only makes
            // them visible and redraws.
            if ( mapViewer.chpView.FenceViewMode != mode ) {
                RaiseGeoFenceChanged( mode, true );
                return;
            }
            if ( needRedraw ) {
                mapViewer.RebuildMap();
                mapViewer.Invalidate();
            }
		}

        private void HandleVehicleModeClick( object sender, ItemClickEventArgs e ) {
            // The Tag holds the ModeViewVehicle value, which is raised unconditionally.
            ModeViewVehicle mode = (ModeViewVehicle) ( e.Item as BarCheckItem ).Tag;
            RaiseVehicleChanged( mode, true );
        }
    }
}
