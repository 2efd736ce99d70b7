// Stand-in for FastReport (reporting engine): the preview control: lists the data tables of the report prepared into it (no pages are drawn).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FastReport.Preview
{
    public class PreviewControl : UserControl
    {
        private readonly ListBox tables = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public PreviewControl()
        {
            Controls.Add(tables);
        }

        public PreviewButtons Buttons { get; set; } = PreviewButtons.All;
        public Point PageOffset { get; set; }
        public string SaveInitialDirectory { get; set; }
        public Utils.UIStyle UIStyle { get; set; }
        public bool ToolbarVisible { get; set; } = true;
        public bool StatusbarVisible { get; set; } = true;
        public bool OutlineVisible { get; set; }

        /// <summary>The report shown (set when a report is prepared with this control as its preview).</summary>
        public Report Report { get; private set; }

        /// <summary>Shows the report: each enabled data source with its row count.</summary>
        public void Show(Report report)
        {
            Report = report;
            tables.Items.Clear();
            foreach (var source in report.Dictionary.DataSources.Where(s => s.Enabled))
                tables.Items.Add(source.Name + ": " + source.Rows.Count);
        }

        public void Clear()
        {
            Report = null;
            tables.Items.Clear();
        }

        public void ZoomPageWidth()
        {
        }
    }
}
