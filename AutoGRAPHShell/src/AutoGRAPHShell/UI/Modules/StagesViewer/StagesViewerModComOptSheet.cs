/*
 * Options sheet for the stages viewer that edits four chart colours plus measurement display
 * settings. On Load it fills the lookup with three add-value modes and binds the grid to the
 * colour rows. The designer's bindings through bs carry the decimals count, the save-measured-data
 * flag and the colour parameter type. LoadSettings copies stored colours into the rows by index
 * and SaveSettings copies them back; both do nothing unless the settings object is a
 * ModComSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

using AGInterfaces;
using AGInterfaces.UI;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;

using AutoGRAPHShell.Modules.StagesViewer;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerModComOptSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Array position is the index into settings.colors, so reordering or inserting rows
        /// changes which stored colour each row shows and saves.
        /// </summary>
        [Translatable()]
        public ColorItem[] colorItems = new ColorItem[] { new ColorItem(Resources.Left, Resources.AscendingSlope, ModComSettings.ColorType.Ascending),
                                                            new ColorItem(Resources.Left, Resources._120_30, ModComSettings.ColorType.Line1),
                                                            new ColorItem(Resources.Center, Resources._10_10, ModComSettings.ColorType.Line2),
                                                            new ColorItem(Resources.Right, Resources.AppIcon16, ModComSettings.ColorType.Line3)};

        /// <summary>
        /// The lookup stores each item's Value in the bound ColorPrmType property and shows its
        /// Caption.
        /// </summary>
        [Translatable()]
        public LookUpEditItem[] colorPrmTypeLookUpEditItems = {new LookUpEditItem(AddValueType.Add, Resources.Add3),
                                                              new LookUpEditItem(AddValueType.Multiple, Resources.Multiplication),
                                                              new LookUpEditItem(AddValueType.Empirical, Resources.EmpiricalFormula) };

        public StagesViewerModComOptSheet()
        {
            InitializeComponent();

            Load += new EventHandler(StagesViewerModComOptSheet_Load);
            SetControlSettings += new ControlSettingsEventHandler(SaveSettings);
            GetControlSettings += new ControlSettingsEventHandler(LoadSettings);
        }

        void StagesViewerModComOptSheet_Load(object sender, EventArgs e)
        {
            this.lookUpColorPrmType.Properties.DataSource = colorPrmTypeLookUpEditItems;

            // One drop-down row per item, so all three modes show without scrolling.
            lookUpColorPrmType.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;

            this.gc.DataSource = this.colorItems;
        }

        void LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings;
            if (null == (settings = e.SettingsObject as ModComSettings))
                return;

            ColorItem[] items = this.colorItems;
            // settings.colors must have at least as many entries as colorItems, or the index
            // throws.
            for (var i = 0; i < items.Length; i++)
            {
                ColorItem item = items[i];
                item.Color = settings.colors[i];
            }
        }

        void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings;
            if (null == (settings = e.SettingsObject as ModComSettings))
                return;

            ColorItem[] items = colorItems;
            // Writes colours back by the same index mapping LoadSettings uses.
            for (var i = 0; i < items.Length; i++)
            {
                ColorItem item = items[i];
                settings.colors[i] = item.Color;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
