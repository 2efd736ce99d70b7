/*
 * Collects up to two file names, each gated by its own checkbox. The constructor pre-checks a box
 * when its name is non-blank, the checkbox handlers enable the matching text box, and closing
 * copies the results into read-only properties.
 */
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	public partial class SplitIntoForm : DevExpress.XtraEditors.XtraForm
	{
		public string FileName1 { get; private set; }

		public string FileName2 { get; private set; }

		public bool CreateFile1 { get; private set; }

		public bool CreateFile2 { get; private set; }

		[Obsolete("Use constructor with parameters", true)]
		public SplitIntoForm()
		{
			InitializeComponent();
		}

		public SplitIntoForm(string fileName1, string fileName2)
		{
			InitializeComponent();
			// Setting Checked raises CheckedChanged, which enables the text box, so a pre-filled
			// name starts editable.
			checkUsePeriod.Checked = !string.IsNullOrWhiteSpace(fileName1);
			teFileName1.Text = fileName1;
			checkUseAlternating.Checked = !string.IsNullOrWhiteSpace(fileName2);
			teFileName2.Text = fileName2;
		}

		private void checkUsePeriod_CheckedChanged(object sender, EventArgs e)
		{
			teFileName1.Enabled = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
		}

		private void checkUseAlternating_CheckedChanged(object sender, EventArgs e)
		{
			teFileName2.Enabled = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
		}

		private void SplitIntoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			var fileName1 = teFileName1.Text;
			FileName1 = fileName1;
			// Runs on any close, not just OK; the flag is true only for a checked box with a
			// non-blank name, so checked with "  " gives false.
			CreateFile1 = checkUsePeriod.Checked && !string.IsNullOrWhiteSpace(FileName1);
			FileName2 = teFileName2.Text;
			CreateFile2 = checkUseAlternating.Checked && !string.IsNullOrWhiteSpace(FileName2);
		}
	}
}
