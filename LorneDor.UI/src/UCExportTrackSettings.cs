/*
 * Edits the options for exporting a track: map file, direction and geofence flags, track and
 * status picture sizes, and a status level. The TrackSettings property is the single bridge
 * between the editors and an ExportTrackSettings object. When the host raises SetControlSettings,
 * EditSettings copies its getter result into ModComSettings, and its setter loads a settings
 * object back into the editors. On Load, LoadSettings picks the first map option if no map was
 * assigned, while LevelChanged keeps a distance label in step with the level and the status
 * picture width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces.Classes;

namespace LorneDor.UI
{
    public partial class UCExportTrackSettings : ModuleControl
    {
        internal IAutoGRAPHShell autoGraphShell;

        /// <summary>
        /// Candidate maps offered by the lookup; when null or empty, neither LoadSettings nor the
        /// TrackSettings getter picks a default map.
        /// </summary>
        ExternalMapOptions[] mapOptions;

        private IContainer components = null;
        private LabelControl mapLabel;
        private LookUpEdit mapFileName;
        private CheckEdit showDirectionTrack;
        private CheckEdit showGeoFences;
        private GroupControl trackGroup;
        private SpinEdit trackPicHeight;
        private LabelControl trackHeightLabel;
        private LabelControl trackWidthLabel;
        private LabelControl trackSizeLabel;
        private SpinEdit trackPicWidth;
        private GroupControl statusGroup;
        private SpinEdit statusPicHeight;
        private LabelControl statusHeightLabel;
        private LabelControl statusWidthLabel;
        private LabelControl statusSizeLabel;
        private SpinEdit statusPicWidth;
        private ComboBoxEdit levelBox;
        private LabelControl levelLabel;
        private LabelControl calcLevel;

        /// <summary>
        /// Reads and writes the whole set of editor values as one settings object.
        /// </summary>
        ExportTrackSettings TrackSettings
        {
            get
            {
                ExportTrackSettings settings = new ExportTrackSettings();

                string fileName = mapFileName.EditValue as string;
                if ( mapOptions != null
                    && mapOptions.Any())
                {
                    // An empty lookup selection falls back to the first map, so exported settings
                    // name a map whenever any map option exists; with no options MapFileName keeps
                    // its default.
                    settings.MapFileName = !string.IsNullOrEmpty(fileName)
                        ? fileName
                        : mapOptions[0].FileName;
                }

                settings.ShowDirectionTrack = showDirectionTrack.Checked;
                // Casting straight to int would throw on the boxed decimal; a cleared editor
                // leaves EditValue null, which also throws here.
                settings.TrackPictureHeight = (int)(decimal)trackPicHeight.EditValue;
                settings.TrackPictureWidth = (int)(decimal)trackPicWidth.EditValue;
                // SelectedIndex is -1 with no selection, and the setter turns any negative level
                // into index 14, so a cleared level comes back as that index.
                settings.StatusLevelNum = levelBox.SelectedIndex;
                settings.StatusPictureHeight = (int)(decimal)statusPicHeight.EditValue;
                settings.StatusPictureWidth = (int)(decimal)statusPicWidth.EditValue;
                settings.DrawGeoFences = showGeoFences.Checked;

                return settings;
            }
            set
            {
                // The value must not be null. Writing statusPicWidth and then levelBox can each
                // raise LevelChanged, so the distance label reflects the new width and level once
                // this setter returns.
                mapFileName.EditValue = value.MapFileName;
                trackPicHeight.EditValue = (decimal)value.TrackPictureHeight;
                statusPicWidth.EditValue = (decimal)value.StatusPictureWidth;
                showDirectionTrack.Checked = value.ShowDirectionTrack;
                statusPicHeight.EditValue = (decimal)value.StatusPictureHeight;
                showGeoFences.Checked = value.DrawGeoFences;
                trackPicWidth.EditValue = (decimal)value.TrackPictureWidth;
                // A negative stored level falls back to index 14, so levelBox must hold at least
                // 15 items before this setter runs, or the selection is invalid.
                levelBox.SelectedIndex = value.StatusLevelNum >= 0 ? value.StatusLevelNum : 14;
            }
        }

        /// <summary>
        /// Translatable texts; the meter and kilometer words are the unit suffixes LevelChanged
        /// writes into calcLevel.
        /// </summary>
        [TranslatableAttribute] public string str_Level = "Level";
        [TranslatableAttribute] public string str_Meters = "meters";
        [TranslatableAttribute] public string str_Kilometers = "kilometers";

        public UCExportTrackSettings()
        {
            InitializeComponent();
        }

        private void LoadSettings(object sender, EventArgs e)
        {
            // Fills the first map only when nothing was assigned before load, so a value restored
            // through TrackSettings is kept.
            if (mapFileName.EditValue == null)
                if (mapOptions != null)
                    if (mapOptions.Any())
                        mapFileName.EditValue = mapOptions[0].FileName;
        }

        /// <summary>
        /// Assumes SettingsObject is a ModComSettings; any other type makes the cast null and the
        /// assignment throw.
        /// </summary>
        private void EditSettings(object sender, ControlSettingsEventArgs e)
        {
            (e.SettingsObject as ModComSettings).ExportTrackSettings = TrackSettings;
        }


        private void LevelChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the combo has no items or no selection; indexing levels
            // with it would throw.
            if (levelBox.SelectedIndex < 0)
                return;

            // Shown distance = status picture width × levels[SelectedIndex] / 100, e.g. width 200
            // with a level entry of 500 gives 1000, shown as "1 kilometers". The unbox through
            // decimal is required because SpinEdit holds a boxed decimal.
            double val = (double)(decimal)statusPicWidth.EditValue * ExportTrackSettings.levels[levelBox.SelectedIndex]/100;
            // Below 1000 the value is shown in meters as is, otherwise divided by 1000, so 750
            // shows "750 meters" and 1500 shows "1.5 kilometers"; numbers follow the current
            // culture's format.
            calcLevel.Text = val < 1000
                ? string.Format("{0} {1}", val, str_Meters)
                : string.Format("{0} {1}", val/1000, str_Kilometers);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four spin editors start at 200 and accept whole numbers from 50 to 999999, and
        /// control names and captions come from ResourceStringTable. Handlers are wired here as
        /// well: levelBox's index change and statusPicWidth's value change go to LevelChanged,
        /// SetControlSettings goes to EditSettings, and Load goes to LoadSettings.
        /// </summary>
        private void InitializeComponent()
        {
            this.mapLabel = new LabelControl();
            this.mapFileName = new LookUpEdit();
            this.showDirectionTrack = new CheckEdit();
            this.showGeoFences = new CheckEdit();
            this.trackGroup = new GroupControl();
            this.trackPicHeight = new SpinEdit();
            this.trackHeightLabel = new LabelControl();
            this.trackWidthLabel = new LabelControl();
            this.trackSizeLabel = new LabelControl();
            this.trackPicWidth = new SpinEdit();
            this.statusGroup = new GroupControl();
            this.calcLevel = new LabelControl();
            this.levelBox = new ComboBoxEdit();
            this.levelLabel = new LabelControl();
            this.statusPicHeight = new SpinEdit();
            this.statusHeightLabel = new LabelControl();
            this.statusWidthLabel = new LabelControl();
            this.statusSizeLabel = new LabelControl();
            this.statusPicWidth = new SpinEdit();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.mapFileName.Properties)).BeginInit();
            ((ISupportInitialize)(this.showDirectionTrack.Properties)).BeginInit();
            ((ISupportInitialize)(this.showGeoFences.Properties)).BeginInit();
            ((ISupportInitialize)(this.trackGroup)).BeginInit();
            this.trackGroup.SuspendLayout();
            ((ISupportInitialize)(this.trackPicHeight.Properties)).BeginInit();
            ((ISupportInitialize)(this.trackPicWidth.Properties)).BeginInit();
            ((ISupportInitialize)(this.statusGroup)).BeginInit();
            this.statusGroup.SuspendLayout();
            ((ISupportInitialize)(this.levelBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.statusPicHeight.Properties)).BeginInit();
            ((ISupportInitialize)(this.statusPicWidth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mapLabel
            // 
            this.mapLabel.Location = new Point(3, 6);
            this.mapLabel.Name = ResourceStringTable.GetString(19246);
            this.mapLabel.Size = new Size(24, 13);
            this.mapLabel.TabIndex = 0;
            this.mapLabel.Text = ResourceStringTable.GetString(19325);
            // 
            // mapFileName
            // 
            this.mapFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mapFileName.Location = new Point(51, 3);
            this.mapFileName.Name = ResourceStringTable.GetString(19312);
            this.mapFileName.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.mapFileName.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(ResourceStringTable.GetString(19305), ResourceStringTable.GetString(19302))});
            this.mapFileName.Properties.DisplayMember = ResourceStringTable.GetString(19305);
            this.mapFileName.Properties.NullText = "";
            this.mapFileName.Properties.ShowFooter = false;
            this.mapFileName.Properties.ShowHeader = false;
            this.mapFileName.Properties.ValueMember = ResourceStringTable.GetString(19118);
            this.mapFileName.Size = new Size(383, 20);
            this.mapFileName.TabIndex = 1;
            // 
            // showDirectionTrack
            // 
            this.showDirectionTrack.Location = new Point(3, 29);
            this.showDirectionTrack.Name = ResourceStringTable.GetString(19109);
            this.showDirectionTrack.Properties.Caption = ResourceStringTable.GetString(19151);
            this.showDirectionTrack.Size = new Size(210, 19);
            this.showDirectionTrack.TabIndex = 2;
            this.showDirectionTrack.Tag = "";
            // 
            // showGeoFences
            // 
            this.showGeoFences.Location = new Point(3, 49);
            this.showGeoFences.Name = ResourceStringTable.GetString(19448);
            this.showGeoFences.Properties.Caption = ResourceStringTable.GetString(19439);
            this.showGeoFences.Size = new Size(210, 19);
            this.showGeoFences.TabIndex = 3;
            // 
            // trackGroup
            // 
            this.trackGroup.Controls.Add(this.trackPicHeight);
            this.trackGroup.Controls.Add(this.trackHeightLabel);
            this.trackGroup.Controls.Add(this.trackWidthLabel);
            this.trackGroup.Controls.Add(this.trackSizeLabel);
            this.trackGroup.Controls.Add(this.trackPicWidth);
            this.trackGroup.Location = new Point(3, 74);
            this.trackGroup.Name = ResourceStringTable.GetString(19186);
            this.trackGroup.Size = new Size(169, 121);
            this.trackGroup.TabIndex = 4;
            this.trackGroup.Text = ResourceStringTable.GetString(19180);
            // 
            // trackPicHeight
            // 
            this.trackPicHeight.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.trackPicHeight.Location = new Point(62, 68);
            this.trackPicHeight.Name = ResourceStringTable.GetString(19042);
            this.trackPicHeight.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.trackPicHeight.Properties.IsFloatValue = false;
            this.trackPicHeight.Properties.Mask.EditMask = ResourceStringTable.GetString(18977);
            this.trackPicHeight.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
            this.trackPicHeight.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.trackPicHeight.Properties.NullText = ResourceStringTable.GetString(19068);
            this.trackPicHeight.Size = new Size(68, 20);
            this.trackPicHeight.TabIndex = 4;
            // 
            // trackHeightLabel
            // 
            this.trackHeightLabel.Location = new Point(12, 71);
            this.trackHeightLabel.Name = ResourceStringTable.GetString(19420);
            this.trackHeightLabel.Size = new Size(35, 13);
            this.trackHeightLabel.TabIndex = 3;
            this.trackHeightLabel.Text = ResourceStringTable.GetString(19217);
            // 
            // trackWidthLabel
            // 
            this.trackWidthLabel.Location = new Point(12, 45);
            this.trackWidthLabel.Name = ResourceStringTable.GetString(19406);
            this.trackWidthLabel.Size = new Size(32, 13);
            this.trackWidthLabel.TabIndex = 1;
            this.trackWidthLabel.Text = ResourceStringTable.GetString(19259);
            // 
            // trackSizeLabel
            // 
            this.trackSizeLabel.Location = new Point(12, 23);
            this.trackSizeLabel.Name = ResourceStringTable.GetString(19288);
            this.trackSizeLabel.Size = new Size(86, 13);
            this.trackSizeLabel.TabIndex = 0;
            this.trackSizeLabel.Text = ResourceStringTable.GetString(18981);
            // 
            // trackPicWidth
            // 
            this.trackPicWidth.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.trackPicWidth.Location = new Point(62, 42);
            this.trackPicWidth.Name = ResourceStringTable.GetString(19274);
            this.trackPicWidth.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.trackPicWidth.Properties.IsFloatValue = false;
            this.trackPicWidth.Properties.Mask.EditMask = ResourceStringTable.GetString(18977);
            this.trackPicWidth.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
            this.trackPicWidth.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.trackPicWidth.Properties.NullText = ResourceStringTable.GetString(19068);
            this.trackPicWidth.Size = new Size(68, 20);
            this.trackPicWidth.TabIndex = 2;
            // 
            // statusGroup
            // 
            this.statusGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.statusGroup.Controls.Add(this.calcLevel);
            this.statusGroup.Controls.Add(this.levelBox);
            this.statusGroup.Controls.Add(this.levelLabel);
            this.statusGroup.Controls.Add(this.statusPicHeight);
            this.statusGroup.Controls.Add(this.statusHeightLabel);
            this.statusGroup.Controls.Add(this.statusWidthLabel);
            this.statusGroup.Controls.Add(this.statusSizeLabel);
            this.statusGroup.Controls.Add(this.statusPicWidth);
            this.statusGroup.Location = new Point(178, 75);
            this.statusGroup.Name = ResourceStringTable.GetString(19354);
            this.statusGroup.Size = new Size(256, 120);
            this.statusGroup.TabIndex = 5;
            this.statusGroup.Text = ResourceStringTable.GetString(19348);
            // 
            // calcLevel
            // 
            this.calcLevel.Location = new Point(167, 97);
            this.calcLevel.Margin = new Padding(6, 3, 3, 3);
            this.calcLevel.Name = ResourceStringTable.GetString(19384);
            this.calcLevel.Size = new Size(0, 13);
            this.calcLevel.TabIndex = 7;
            // 
            // levelBox
            // 
            this.levelBox.Location = new Point(62, 94);
            this.levelBox.Name = ResourceStringTable.GetString(19370);
            this.levelBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.levelBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.levelBox.Size = new Size(100, 20);
            this.levelBox.TabIndex = 6;
            this.levelBox.SelectedIndexChanged += new EventHandler(this.LevelChanged);
            // 
            // levelLabel
            // 
            this.levelLabel.Location = new Point(12, 97);
            this.levelLabel.Name = ResourceStringTable.GetString(19362);
            this.levelLabel.Size = new Size(30, 13);
            this.levelLabel.TabIndex = 5;
            this.levelLabel.Text = ResourceStringTable.GetString(18950);
            // 
            // statusPicHeight
            // 
            this.statusPicHeight.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.statusPicHeight.Location = new Point(62, 68);
            this.statusPicHeight.Name = ResourceStringTable.GetString(19000);
            this.statusPicHeight.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.statusPicHeight.Properties.IsFloatValue = false;
            this.statusPicHeight.Properties.Mask.EditMask = ResourceStringTable.GetString(18977);
            this.statusPicHeight.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
            this.statusPicHeight.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.statusPicHeight.Properties.NullText = ResourceStringTable.GetString(19068);
            this.statusPicHeight.Size = new Size(68, 20);
            this.statusPicHeight.TabIndex = 4;
            // 
            // statusHeightLabel
            // 
            this.statusHeightLabel.Location = new Point(12, 71);
            this.statusHeightLabel.Name = ResourceStringTable.GetString(19056);
            this.statusHeightLabel.Size = new Size(35, 13);
            this.statusHeightLabel.TabIndex = 3;
            this.statusHeightLabel.Text = ResourceStringTable.GetString(19217);
            // 
            // statusWidthLabel
            // 
            this.statusWidthLabel.Location = new Point(12, 45);
            this.statusWidthLabel.Name = ResourceStringTable.GetString(19209);
            this.statusWidthLabel.Size = new Size(32, 13);
            this.statusWidthLabel.TabIndex = 1;
            this.statusWidthLabel.Text = ResourceStringTable.GetString(19259);
            // 
            // statusSizeLabel
            // 
            this.statusSizeLabel.Location = new Point(12, 23);
            this.statusSizeLabel.Name = ResourceStringTable.GetString(19260);
            this.statusSizeLabel.Size = new Size(86, 13);
            this.statusSizeLabel.TabIndex = 0;
            this.statusSizeLabel.Text = ResourceStringTable.GetString(18981);
            // 
            // statusPicWidth
            // 
            this.statusPicWidth.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.statusPicWidth.Location = new Point(62, 42);
            this.statusPicWidth.Name = ResourceStringTable.GetString(19018);
            this.statusPicWidth.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.statusPicWidth.Properties.IsFloatValue = false;
            this.statusPicWidth.Properties.Mask.EditMask = ResourceStringTable.GetString(18977);
            this.statusPicWidth.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
            this.statusPicWidth.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.statusPicWidth.Properties.NullText = ResourceStringTable.GetString(19068);
            this.statusPicWidth.Size = new Size(68, 20);
            this.statusPicWidth.TabIndex = 2;
            this.statusPicWidth.EditValueChanged += new EventHandler(this.LevelChanged);
            // 
            // UCExportTrackSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.statusGroup);
            this.Controls.Add(this.trackGroup);
            this.Controls.Add(this.showGeoFences);
            this.Controls.Add(this.showDirectionTrack);
            this.Controls.Add(this.mapFileName);
            this.Controls.Add(this.mapLabel);
            this.Name = ResourceStringTable.GetString(19092);
            this.SettingsGroupIndex = 3;
            this.Size = new Size(437, 211);
            this.Text = ResourceStringTable.GetString(19134);
            this.SetControlSettings += new ControlSettingsEventHandler(this.EditSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.ApplySettings);
            this.Load += new EventHandler(this.LoadSettings);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.mapFileName.Properties)).EndInit();
            ((ISupportInitialize)(this.showDirectionTrack.Properties)).EndInit();
            ((ISupportInitialize)(this.showGeoFences.Properties)).EndInit();
            ((ISupportInitialize)(this.trackGroup)).EndInit();
            this.trackGroup.ResumeLayout(false);
            this.trackGroup.PerformLayout();
            ((ISupportInitialize)(this.trackPicHeight.Properties)).EndInit();
            ((ISupportInitialize)(this.trackPicWidth.Properties)).EndInit();
            ((ISupportInitialize)(this.statusGroup)).EndInit();
            this.statusGroup.ResumeLayout(false);
            this.statusGroup.PerformLayout();
            ((ISupportInitialize)(this.levelBox.Properties)).EndInit();
            ((ISupportInitialize)(this.statusPicHeight.Properties)).EndInit();
            ((ISupportInitialize)(this.statusPicWidth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
