/*
 * Handles events and actions for the trips selector panel's grid and tree. It sorts implement
 * rows, swaps the progress-bar editor for a read-only one on empty cells, and tells the trips
 * selector when the focused node changes. Menu items pin a grid band left or right, or unpin it.
 * Each such change is mirrored in FixedPrms, and a copy of that list is written to the module's
 * inherited ModIndSettings. It also exports the classic data entries to a timestamped DBF file in
 * the temp folder.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.Exporters;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FixedStyle = DevExpress.XtraGrid.Columns.FixedStyle;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Custom sort for implement rows: the name column compares Name and falls back to Number
        /// when names tie, while the note column compares Number alone.
        /// </summary>
        private void OnCustomColumnSort(object e, CustomColumnSortEventArgs f)
        {
            if (f.Column == nameColumn)
            {
                ImplementInfo rowObject1 = f.RowObject1 as ImplementInfo;
                ImplementInfo rowObject2 = f.RowObject2 as ImplementInfo;
                f.Result = rowObject1.Name.NumCompare(rowObject2.Name);
                if (f.Result == 0)
                    f.Result = rowObject1.Number.NumCompare(rowObject2.Number);
            }
            if (f.Column == noteColumn)
            {
                ImplementInfo row1 = f.RowObject1 as ImplementInfo;
                ImplementInfo row2 = f.RowObject2 as ImplementInfo;
                f.Result = row1.Number.NumCompare(row2.Number);
            }
        }

        /// <summary>
        /// Cells with no value would otherwise show an empty progress bar, so they get the
        /// read-only editor instead.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object e, GetCustomNodeCellEditEventArgs f)
        {
            RepositoryItem repositoryItem = f.RepositoryItem;
            RepositoryItemProgressBar itemProgressBar = progressBarEditor;
            if (repositoryItem == itemProgressBar && treeList.GetRowCellValue(f.Node, f.Column) == null)
                f.RepositoryItem = readOnlyEditor;
        }

        /// <summary>
        /// Any focus change in the tree marks the trips selector's sources invalid with
        /// SelectionChanged, tagged with this shell's Guid.
        /// </summary>
        private void OnFocusedNodeChanged(object e, FocusedNodeChangedEventArgs f)
        {
            ((ITripsSelectorProvider)Shell.TripsSelector).InvalidSources(SourceChangeType.SelectionChanged, Shell.Guid, false, false, false);
        }

        /// <summary>
        /// Each menu item carries its target band in Tag, and its Name picks the fixed style to
        /// apply.
        /// </summary>
        private void OnFixedBandItemClick(object e, ItemClickEventArgs f)
        {
            BandCaptionFilter filter = new BandCaptionFilter();
            filter.BandSource = (f.Item == null ? (object)null : f.Item.Tag) as GridBand;
            // A click from an item with no Tag, or with a Tag that isn't a GridBand, does nothing.
            if (filter.BandSource == null)
                return;
            switch (f.Item.Name)
            {
                case "jpe":
                    // A band that is already unpinned is left alone, so nothing is saved.
                    if (filter.BandSource.Fixed == FixedStyle.None)
                        return;
                    FixedPrms.Remove(FixedPrms.FirstOrDefault(filter.MatchesBandCaption));
                    filter.BandSource.Fixed = FixedStyle.None;
                    SaveFixedBands();
                    return;
                case "jpg":
                    if (filter.BandSource.Fixed == FixedStyle.Left)
                        return;
                    // An existing entry for the band is updated in place, so the band never gets a
                    // second entry.
                    FixedPrm fixedPrm1 = FixedPrms.FirstOrDefault(filter.MatchesBandCaptionAlt);
                    if (fixedPrm1 != null)
                        fixedPrm1.FixedStyle = AGFixedStyle.Left;
                    else
                        FixedPrms.Add(new FixedPrm(filter.BandSource.Caption, AGFixedStyle.Left));
                    // The grid band is changed only after FixedPrms is updated, so the saved list
                    // matches what the grid shows.
                    filter.BandSource.Fixed = FixedStyle.Left;
                    SaveFixedBands();
                    return;
                case "jph":
                    if (filter.BandSource.Fixed == FixedStyle.Right)
                        return;
                    FixedPrm fixedPrm2 = FixedPrms.FirstOrDefault(filter.MatchesBandCaptionOther);
                    if (fixedPrm2 != null)
                        fixedPrm2.FixedStyle = AGFixedStyle.Right;
                    else
                        FixedPrms.Add(new FixedPrm(filter.BandSource.Caption, AGFixedStyle.Right));
                    filter.BandSource.Fixed = FixedStyle.Right;
                    SaveFixedBands();
                    return;
                default:
                    return;
            }
        }

        private void SaveFixedBands()
        {
            // Only the first inherited module settings object is used, and only if it is a
            // ModIndSettings; otherwise the change stays in memory and is not saved.
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.ModIndSettings, ElementType.Module, default(Guid), InheritType.Inherited);
            if (settings == null)
                return;
            if (settings.Length < 1)
                return;
            ModIndSettings modIndSettings = settings[0] as ModIndSettings;
            if (modIndSettings == null)
                return;
            // A copy is stored, so later edits to FixedPrms don't change the saved settings until
            // the next save.
            modIndSettings.FixedBands = FixedPrms.CloneObject<List<FixedPrm>>();
            Shell.SetMySettings(settings, SettingsType.ModIndSettings, ElementType.Module, default(Guid));
        }

        private void ExportFields()
        {
            // Nothing is exported until sharerArrays has been set.
            if (sharerArrays == null)
                return;
            List<AGListFields> list = new List<AGListFields>();
            ((ITripsSelectorProvider)Shell.TripsSelector).AddClassicDataEntries2(list, dataArrays);
            // The name is the temp path plus a timestamp from year down to second, so two exports
            // in the same second go to the same file name.
            string destFilename = string.Format("{0}{1:yyyyMMddHHmmss}.dbf", Path.GetTempPath(), DateTime.Now);
            list.ExportToDbf(typeof(AGListFields), destFilename);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
