using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using KML;

namespace AutoGRAPHTransportStopsEditor.UI
{
    /// <summary>
    /// The stops editor's panel: the service zones loaded for the selected group (the stops, in their order), the selected one
    /// marked, and the stop parameters of the zone marked (its stop number and announcement files).
    /// </summary>
    public class ucMainForm : AGInterfaces.UI.ModuleControl
    {
        private ListBoxControl lbStops;
        private LabelControl lcIndex;
        private ListBoxControl lbAnnouncements;
        private readonly Dictionary<Guid, TransportStopsParam> stopsParams = new Dictionary<Guid, TransportStopsParam>();

        public AGInterfaces.UI.IAutoGRAPHShell Shell { get; set; }

        public ucMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the zones of the folder and marks the selected one; with reload the zones are listed again and each gets the
        /// parameters of its place among them, else only the mark moves.
        /// </summary>
        public void LoadSelection(KMLFolder folder, KMLBaseObject selected, bool reload)
        {
            if (reload)
            {
                stopsParams.Clear();
                lbStops.Items.Clear();
                foreach (var zone in folder.Items)
                {
                    stopsParams[zone.ID] = new TransportStopsParam { indexTransportStops = lbStops.Items.Count };
                    lbStops.Items.Add(zone);
                }
            }
            lbStops.SelectedItem = selected == null ? null : lbStops.Items.Cast<KMLBaseObject>().FirstOrDefault(z => z.ID == selected.ID);
        }

        private void lbStops_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbAnnouncements.Items.Clear();
            lcIndex.Text = string.Empty;
            if (!(lbStops.SelectedItem is KMLBaseObject zone))
                return;
            var param = stopsParams[zone.ID];
            lcIndex.Text = param.indexTransportStops.ToString();
            lbAnnouncements.Items.AddRange(param.listAnnouncement.Select(a => (object)a.nameFile).ToArray());
        }

        private void InitializeComponent()
        {
            lbStops = new ListBoxControl();
            lcIndex = new LabelControl();
            lbAnnouncements = new ListBoxControl();
            SuspendLayout();
            // 
            // lbStops
            // 
            lbStops.DisplayMember = "Name";
            lbStops.Dock = System.Windows.Forms.DockStyle.Fill;
            lbStops.Name = "lbStops";
            lbStops.TabIndex = 0;
            lbStops.SelectedIndexChanged += lbStops_SelectedIndexChanged;
            // 
            // lcIndex
            // 
            lcIndex.Dock = System.Windows.Forms.DockStyle.Bottom;
            lcIndex.Name = "lcIndex";
            lcIndex.TabIndex = 1;
            // 
            // lbAnnouncements
            // 
            lbAnnouncements.Dock = System.Windows.Forms.DockStyle.Bottom;
            lbAnnouncements.Height = 100;
            lbAnnouncements.Name = "lbAnnouncements";
            lbAnnouncements.TabIndex = 2;
            // 
            // ucMainForm
            // 
            Controls.Add(lbStops);
            Controls.Add(lcIndex);
            Controls.Add(lbAnnouncements);
            Name = "ucMainForm";
            Text = "Stops";
            Size = new System.Drawing.Size(300, 400);
            ResumeLayout(false);
        }
    }
}
