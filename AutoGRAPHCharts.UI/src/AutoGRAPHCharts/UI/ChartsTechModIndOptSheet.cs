/*
 * Copies two chart flags, Y axis from zero and point aggregation, between a ModIndSettings object
 * and two check boxes. OnGetControlSettings fills the boxes from the settings, and
 * OnSetControlSettings writes their states back.
 */
using System.Windows.Forms;
using AGInterfaces.UI;

namespace AutoGRAPHCharts.UI
{
    public partial class ChartsTechModIndOptSheet : ModuleControl
    {
        System.ComponentModel.IContainer components;

        DevExpress.XtraEditors.CheckEdit axisYFromZeroCheck;

        DevExpress.XtraEditors.CheckEdit aggregatePointsCheck;

        public ChartsTechModIndOptSheet()
        {
            InitializeComponent();

        }
        void OnGetControlSettings( object sender, ControlSettingsEventArgs e )
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;

            // The as-cast gives null for any other settings type, so the boxes keep their current
            // states and nothing is read.
            if ( settings == null ) return;

            axisYFromZeroCheck.Checked = settings.AxisYFromZero;

            aggregatePointsCheck.Checked = settings.AggregatePoints;
        }
        void OnSetControlSettings( object sender, ControlSettingsEventArgs e )
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;

            // For a settings object of another type, nothing is written back.
            if ( settings == null ) return;

            settings.AxisYFromZero = axisYFromZeroCheck.Checked;

            settings.AggregatePoints = aggregatePointsCheck.Checked;
        }
        /// <summary>
        /// The designer container is disposed before the base control, so the components it holds
        /// are released together with the page.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
