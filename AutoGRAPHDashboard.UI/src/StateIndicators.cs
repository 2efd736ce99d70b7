using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace AutoGRAPHDashboard.UI
{
    /// <summary>
    /// Dialog choosing the kind of a state indicator. After OK, SelectedItem is a new state gauge
    /// with one indicator of the chosen kind.
    /// </summary>
    public class StateIndicators : Form
    {
        private readonly ListBox lbKinds;
        private readonly Button btnOk;
        private readonly Button btnCancel;

        public string[] Kinds = { "Lamp", "Traffic light", "Arrow", "Car" };

        public StateIndicators()
        {
            lbKinds = new ListBox { Name = "lbKinds", Dock = DockStyle.Fill, IntegralHeight = false };
            btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(lbKinds);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(240, 200);
            StartPosition = FormStartPosition.CenterParent;
            Name = "StateIndicators";
            Text = "State indicators";
            lbKinds.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
            Load += (s, e) =>
            {
                lbKinds.Items.Clear();
                lbKinds.Items.AddRange(Kinds);
                lbKinds.SelectedIndex = 0;
            };
        }

        /// <summary>
        /// Index of the chosen kind in Kinds.
        /// </summary>
        public int SelectedIndex
        {
            get => lbKinds.SelectedIndex < 0 ? 0 : lbKinds.SelectedIndex;
            set
            {
                if (lbKinds.Items.Count == 0)
                    lbKinds.Items.AddRange(Kinds);
                lbKinds.SelectedIndex = value;
            }
        }

        /// <summary>
        /// A new state gauge with one indicator of the chosen kind.
        /// </summary>
        public StateIndicatorGauge SelectedItem
        {
            get
            {
                var gauge = new StateIndicatorGauge("stateIndicatorGauge1");
                gauge.Indicators.Add(new StateIndicatorComponent("stateIndicatorComponent1") { Kind = Kinds[Math.Min(SelectedIndex, Kinds.Length - 1)] });
                return gauge;
            }
        }
    }
}
