/*
 * Pins or unpins bands of the trips grid from menu commands. It keeps the fixedBands list, which
 * holds one record per band caption, in step with each band's Fixed style, and saves that list
 * into the user's module settings after every change. It also exports trip data to a dbf file in
 * the temp folder and disposes owned components.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    #region Using directives . . . . . . . . . . . . . . . . . . . . . . . . . . .
    using AutoGRAPHShell.Classes.Exporters;
    using AGInterfaces;
    using AGInterfaces.UI;
    using AGInterfaces.UI.ModuleProviders;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.Modules.TripsSelector;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    #endregion
    #region Class TripsSelectorPanel  . . . . . . . . . . . . . . . . . . . . . .
    public partial class TripsSelectorPanel: ModuleControl
    {
        #region Methods  . . . . . . . . . . . . . . . . . . . . . . . . . . . . .
        /// <summary>
        /// The clicked item's Tag carries the target band. Items without a GridBand tag are
        /// ignored, and the item name picks the action.
        /// </summary>
        private void HandleFixedItemClick(object sender, ItemClickEventArgs e)
        {
            var band = (e.Item?.Tag) as GridBand;
            if (band == default(GridBand)) return;
            switch (e.Item.Name)
            {
                case "DeflockRefElementToolStripMenuItem":
                    #region DeflockRefElementToolStripMenuItem
                    if (band.Fixed != FixedStyle.None)
                    {
                        // Records are matched by band caption, so bands that share a caption share
                        // one record.
                        this.fixedBands.Remove(this.fixedBands.FirstOrDefault(p => p.FixedColumnName == band.Caption));
                  band.Fixed = FixedStyle.None;
                  this.SyncFixedBandSettings();
                 }
                    break;

                #endregion
                case "FixedColumnLeftToolStripMenuItem":
                    {
                        #region FixedColumnLeftToolStripMenuItem
                        // A band already pinned left returns at once, so nothing is saved. Moving
                        // a band from right to left changes the style of its existing record
                        // instead of adding a second record.
                        if (band.Fixed == FixedStyle.Left) return;
                  var leftPrm = this.fixedBands.FirstOrDefault(p => p.FixedColumnName == band.Caption);
                  if (leftPrm != null) leftPrm.FixedStyle = AGFixedStyle.FixedLeft;
                  else
                  {
                      this.fixedBands.Add(new FixedPrm(band.Caption, AGFixedStyle.FixedLeft));
                  }
                  band.Fixed = FixedStyle.Left;
                  this.SyncFixedBandSettings();
                 }
                    break;

                #endregion
                case "FixedColumnRightToolStripMenuItem":
                    #region FixedColumnRightToolStripMenuItem
                    // This mirrors the left case: an unchanged band returns without saving, and an
                    // existing record is only switched to FixedRight.
                    if (band.Fixed == FixedStyle.Right) return;

                    var rightPrm = this.fixedBands.FirstOrDefault(p => p.FixedColumnName == band.Caption);

                    if (rightPrm != null) rightPrm.FixedStyle = AGFixedStyle.FixedRight;
                    else
                    {
                        this.fixedBands.Add(new FixedPrm(band.Caption, AGFixedStyle.FixedRight));
                    }
                    band.Fixed = FixedStyle.Right;
                    this.SyncFixedBandSettings();
                    break;

                #endregion
            }
        }
        private void SyncFixedBandSettings()
        {
            // Only the first user-level module settings entry is used. If there is no entry, or it
            // is not a ModIndSettings, nothing is saved.
            var settings = ((global::AGInterfaces.IAutoGRAPHShell)this.Shell).GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);
            if (settings == null || settings.Length < 1) return;
            var prm = settings[0] as ModIndSettings;
            if (prm == null) return;
            // The value stored is the result of CloneObject on the current list, and the whole
            // settings array is then written back.
            prm.FixedBands = this.fixedBands.CloneObject();
            ((global::AGInterfaces.IAutoGRAPHShell)this.Shell).SetMySettings(settings, SettingsType.User, ElementType.Module, Guid.Empty);
        }
        private void ExportTripsData()
        {
            string path;
            // The export stops when RowArrays is unset, although the entries themselves are built
            // from dataArrays.
            if (this.RowArrays == default(Array[])) return;
            var list = new List<AGListFields>();
            // The file name stamps the current time with hh, a 12-hour clock with no AM/PM marker.
            path = string.Format("{0}Connection_{1:dd_MM_yyyy_hh_mm_ss}.dbf", Path.GetTempPath(), DateTime.Now);
            ((ITripsSelectorProvider)((global::AGInterfaces.IAutoGRAPHShell)this.Shell).TripsSelector).AddClassicDataEntries2(list, this.dataArrays);
            ToDbfExtenders.ExportToDbf(list, typeof(AGListFields), path);
        }
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
} // Namespace
