using System.Drawing;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
    /// <summary>
    /// The vehicle's track sheet (written from the module's call and the settings no other sheet
    /// edits): the track's line thickness, contours around the labels and the scale adjusted to
    /// the track.
    /// </summary>
    public partial class ucModuleIndividualTrack : ModuleControl
    {
        setModuleIndividual settingSources = new setModuleIndividual();

        private LabelControl labelThickness;
        private SpinEdit spinThickness;
        private CheckEdit checkDrawContour;
        private CheckEdit checkAdjustScale;

        public ucModuleIndividualTrack()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelThickness = new LabelControl { Location = new Point(3, 6), Text = "Толщина линии трека" };
            spinThickness = new SpinEdit { Location = new Point(255, 3), Size = new Size(80, 20) };
            spinThickness.Properties.IsFloatValue = false;
            spinThickness.Properties.MinValue = 1;
            spinThickness.Properties.MaxValue = 20;
            checkDrawContour = new CheckEdit { Location = new Point(3, 29), Size = new Size(300, 19) };
            checkDrawContour.Properties.Caption = "Подсвечивать контуры вокруг подписей";
            checkAdjustScale = new CheckEdit { Location = new Point(3, 54), Size = new Size(300, 19) };
            checkAdjustScale.Properties.Caption = "Подбирать масштаб по треку";
            Controls.AddRange(new System.Windows.Forms.Control[] { labelThickness, spinThickness, checkDrawContour, checkAdjustScale });
            SettingsGroupIndex = 2;
            Size = new Size(432, 280);
            Text = "Трек";
            SetControlSettings += GetSettings;
            GetControlSettings += SetSettings;
            Load += Initialize;
        }

        void Initialize(object sender, System.EventArgs e)
        {
            spinThickness.Value = settingSources.iThicknessTrack;
            checkDrawContour.Checked = settingSources.DrawContour;
            checkAdjustScale.Checked = settingSources.EnableAdjustScale;
        }

        void SetSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual newSettings = e.SettingsObject as setModuleIndividual;
            if (newSettings == null)
                return;
            settingSources = new setModuleIndividual(newSettings);
        }

        void GetSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual getSettings = e.SettingsObject as setModuleIndividual;
            if (getSettings == null)
                return;
            getSettings.iThicknessTrack = (int)spinThickness.Value;
            getSettings.DrawContour = checkDrawContour.Checked;
            getSettings.EnableAdjustScale = checkAdjustScale.Checked;
        }
    }
}
