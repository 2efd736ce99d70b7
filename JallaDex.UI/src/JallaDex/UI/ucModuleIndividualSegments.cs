using System.Drawing;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
    /// <summary>
    /// The vehicle's segments sheet (written from the module's call and the settings no other
    /// sheet edits): what the labels of the track's segments show (index, date, duration, index
    /// and duration on one line) and how opaque their backing is.
    /// </summary>
    public partial class ucModuleIndividualSegments : ModuleControl
    {
        setModuleIndividual settingSources = new setModuleIndividual();

        private CheckEdit checkIndex;
        private CheckEdit checkDate;
        private CheckEdit checkDuration;
        private CheckEdit checkOneLine;
        private LabelControl labelTransparence;
        private SpinEdit spinTransparence;

        public ucModuleIndividualSegments()
        {
            InitializeComponent();
        }

        private CheckEdit NewCheck(int top, string caption)
        {
            CheckEdit check = new CheckEdit { Location = new Point(3, top), Size = new Size(300, 19) };
            check.Properties.Caption = caption;
            return check;
        }

        private void InitializeComponent()
        {
            checkIndex = NewCheck(3, "Номер");
            checkDate = NewCheck(28, "Дата");
            checkDuration = NewCheck(53, "Продолжительность");
            checkOneLine = NewCheck(78, "Номер и продолжительность в одной строке");
            labelTransparence = new LabelControl { Location = new Point(3, 106), Text = "Непрозрачность подложки подписей" };
            spinTransparence = new SpinEdit { Location = new Point(255, 103), Size = new Size(80, 20) };
            spinTransparence.Properties.IsFloatValue = false;
            spinTransparence.Properties.MinValue = 0;
            spinTransparence.Properties.MaxValue = 255;
            Controls.AddRange(new System.Windows.Forms.Control[] { checkIndex, checkDate, checkDuration, checkOneLine, labelTransparence, spinTransparence });
            SettingsGroupIndex = 2;
            Size = new Size(432, 280);
            Text = "Отрезки";
            SetControlSettings += GetSettings;
            GetControlSettings += SetSettings;
            Load += Initialize;
        }

        void Initialize(object sender, System.EventArgs e)
        {
            checkIndex.Checked = settingSources.enableIndex;
            checkDate.Checked = settingSources.enableDate;
            checkDuration.Checked = settingSources.enableDuration;
            checkOneLine.Checked = settingSources.displayDurationIndexOneLine;
            spinTransparence.Value = settingSources.levelBackgroundTransparence;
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
            getSettings.enableIndex = checkIndex.Checked;
            getSettings.enableDate = checkDate.Checked;
            getSettings.enableDuration = checkDuration.Checked;
            getSettings.displayDurationIndexOneLine = checkOneLine.Checked;
            getSettings.levelBackgroundTransparence = (int)spinTransparence.Value;
        }
    }
}
