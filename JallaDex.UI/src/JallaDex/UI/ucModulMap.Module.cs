using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;
using GeoClasses;

namespace JallaDex.UI
{
    // The panel's members the module calls and the state its calls hand to the UI thread (the
    // classes they name and no file holds), written from their calls.
    public partial class ucModulMap
    {
        internal ExternalMapOptions[] GetArrayExternalMapOptions() => GetExternalMapOptions();

        /// <summary>The streets of the loaded vector map of the file.</summary>
        internal VectorMapStreets GetVectorMapStreets(string fileName, CancellationToken token)
        {
            DrawFrameMapOptions options = GetDrawOptions(fileName);
            return options == null || token.IsCancellationRequested ? null : mapViewer.GetVectorMapStreets(options);
        }

        /// <summary>The streets of every loaded vector map.</summary>
        internal VectorMapStreets[] GetVectorMapsStreets(CancellationToken token)
        {
            List<VectorMapStreets> streets = new List<VectorMapStreets>();
            foreach (MapFileEntry entry in mapFiles)
            {
                if (token.IsCancellationRequested)
                    break;
                VectorMapStreets mapStreets = GetVectorMapStreets(entry.AbsFileName, token);
                if (mapStreets != null)
                    streets.Add(mapStreets);
            }
            return streets.ToArray();
        }

        /// <summary>The streets of the map the street report runs on.</summary>
        internal VectorMapStreets GetVectorMapStreetsPlaton(CancellationToken token)
        {
            ReportPlatonOptions options = GetReportPlatonOptions();
            return options.IsReportPlaton && !token.IsCancellationRequested ? VectorMapControl.CreateVectorMapStreets(options.HandleVectorMap) : null;
        }

        /// <summary>The place of an address (the first the geocoder of the panel's mode finds); -777 when none.</summary>
        internal Coordinates GetGeoLocationFromAddress(string address)
        {
            LabelGroup found = AddressGeocodeTask.Geocode(mapViewer.Shell, addressSource.Mode, string.Empty, address);
            if (found.isEnabled || found.labels == null || found.labels.Length == 0)
                return new Coordinates(-777, -777, -777);
            return new Coordinates(found.labels[0].location.Latitude, found.labels[0].location.Longitude, 0);
        }

        /// <summary>A local map file joins the module's maps (once) and is loaded.</summary>
        internal void AddLocalMap(string path)
        {
            if (moduleCommon == null || moduleCommon.LocalListMaps.Exists(map => string.Equals(map.AbsFileName, path, StringComparison.OrdinalIgnoreCase)))
                return;
            moduleCommon.LocalListMaps.Add(new ClassWithGeneralInformationMap(System.IO.Path.GetFileName(path), path, BaseFolderLocalMap.Shell) { bUseMap = true });
            LoadMapLists(moduleCommon);
        }

        /// <summary>The drawing options of the map file (the one in the view when no name is given); null when no such map is listed.</summary>
        private DrawFrameMapOptions GetDrawOptions(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                fileName = fileNameEditItem.EditValue as string;
            MapFileEntry entry = mapFiles.Find(file => string.Equals(file.AbsFileName, fileName, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                return null;
            DrawFrameMapOptions options = new DrawFrameMapOptions();
            ApplyMapOptions(options, entry, entry.GeneralInfoClasses[entry.Level], moduleCommon);
            return options;
        }

        /// <summary>A middle click on the map: the map in the view is opened again when its file changed.</summary>
        private void OnMapAction()
        {
            if (OpenSelectedMapFile())
                mapViewer.RedrawMap();
        }

        /// <summary>The overlay maps checked in the list are the ones drawn over the map.</summary>
        private void OnLayerSelectionChanged(object sender, EventArgs e)
        {
            if (!(sender is DevExpress.XtraEditors.CheckedComboBoxEdit edit))
                return;
            foreach (CheckedListBoxItem item in edit.Properties.Items)
                if (item.Value is MapFileEntry entry)
                    entry.IsValid = item.CheckState == CheckState.Checked;
            CollectObjectMaps(moduleCommon);
            mapViewer.RedrawMap();
        }

        /// <summary>The drawing options of a map file, looked up on the UI thread.</summary>
        private class DrawOptionsLoader
        {
            internal ucModulMap Owner;
            internal string OptionName;
            internal DrawFrameMapOptions DrawOptions;
            internal TrackRenderSettings Filter;
            internal void LoadDrawOptions() => DrawOptions = Owner.GetDrawOptions(OptionName);
        }

        private sealed class DrawOptionsNameLoader : DrawOptionsLoader
        {
            internal void LoadDrawOptionsByName() => LoadDrawOptions();
        }

        private sealed class DrawOptionsDefaultLoader : DrawOptionsLoader
        {
            internal void LoadDefaultDrawOptions() => LoadDrawOptions();
        }

        /// <summary>The options of the map in the view (empty ones when none is listed).</summary>
        private sealed class DrawOptionsCurrentLoader
        {
            internal ucModulMap Owner;
            internal DrawFrameMapOptions DrawOptions;
            internal void LoadCurrentDrawOptions() => DrawOptions = Owner.GetDrawOptions(null) ?? new DrawFrameMapOptions();
        }

        /// <summary>A local map is taken out of the module's maps (the shell's DeleteLocalMap).</summary>
        private sealed class MapSectionsApplier
        {
            internal ucModulMap Owner;
            internal string SectionNames;
            internal void ApplyMapSections()
            {
                if (Owner.moduleCommon == null)
                    return;
                if (Owner.moduleCommon.LocalListMaps.RemoveAll(map => string.Equals(map.AbsFileName, SectionNames, StringComparison.OrdinalIgnoreCase)) > 0
                    && Owner.LoadMapLists(Owner.moduleCommon))
                    Owner.RefreshSelectedMap();
            }
        }

        /// <summary>A local map is shown in the view (the shell's ShowLocalMap).</summary>
        private sealed class MapLayerLoader
        {
            internal ucModulMap Owner;
            internal string LayerName;
            internal void LoadMapLayer() => Owner.SelectMapFile(LayerName);
        }

        /// <summary>The view is moved to the chosen vehicle (Flag: to its last place); IsActive when it moved.</summary>
        private sealed class MapActiveChecker
        {
            internal ucModulMap Owner;
            internal bool Flag;
            internal bool IsActive;
            internal void UpdateActiveState() => IsActive = Owner.mapViewer.RefreshCarPosition(Flag);
        }

        /// <summary>The map shown full screen: where it was, so closing the form puts it back.</summary>
        private sealed class MapLayoutControls
        {
            internal Control FirstControl;
            internal Control SecondControl;
            internal Control ThirdControl;
            internal Point Location;
            internal DockStyle Dock;

            internal void RestoreOnClose(object sender, FormClosingEventArgs e)
            {
                FirstControl.Parent = SecondControl;
                FirstControl.Location = Location;
                FirstControl.Dock = Dock;
                ThirdControl.Show();
            }
        }
    }
}
