/*
 * Shows a small dialog for adding, cloning or editing a report entry, selected by which
 * constructor is used. Add and clone modes only collect a name and shrink the form to hide the
 * parameter and optimization groups. Edit mode fills those groups from the item's
 * AdditionalReportSettings, and on OK writes changed values into the FastReport template as
 * parameters, saves the template, updates the settings and then renames the item. Callers read
 * IsOK and ReportName after the form closes; the check-box handlers keep the dependent controls
 * enabled or disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using FastReport;
using FastReport.Data;

namespace LorneDor.UI
{
    public partial class AddNewReport : XtraForm
    {
        public enum FormTypesEnum
        {
            AddType = 0,
            EditType = 1,
            ClonType = 2
        }

        /// <summary>
        /// Left null by the parameterless constructor, so the add path never touches it.
        /// </summary>
        private readonly ReportItem reportItem;
        /// <summary>
        /// Fixed by the constructor; it picks both the captions set on load and whether OK saves
        /// anything.
        /// </summary>
        private readonly FormTypesEnum formType;
        /// <summary>
        /// Assigned only by the edit constructor and used only in the edit branch of
        /// CallbackAcceptChanges.
        /// </summary>
        private Report report;
        /// <summary>
        /// Stays false unless OK passes every check, so closing with Cancel reports no change to
        /// the caller.
        /// </summary>
        public bool IsOK;

        /// <summary>
        /// Returns the live text box value; in add and clone modes this is the only output the
        /// caller gets.
        /// </summary>
        public string ReportName
        {
            get { return TbReportName.Text; }
        }

        [Translatable]
        public string str_EditReportsParam = ResourceStringTable.GetString(24906);
        [Translatable]
        public string str_AddNewReport = ResourceStringTable.GetString(24958);
        [Translatable]
        public string str_Add = ResourceStringTable.GetString(24943);
        [Translatable]
        public string str_Save = ResourceStringTable.GetString(24931);
        [Translatable]
        public string str_Cancel = ResourceStringTable.GetString(24934);
        [Translatable]
        public string str_CloneReport = ResourceStringTable.GetString(24991);
        [Translatable]
        public string str_user = ResourceStringTable.GetString(24969);
        [Translatable]
        public string str_NameCannotBeEmpty = ResourceStringTable.GetString(24962);
        [Translatable]
        public string str_ErrorSavingTheTemplate = ResourceStringTable.GetString(25014);
        [Translatable]
        public string str_ReportAlreadyExists = ResourceStringTable.GetString(25025);

        public AddNewReport()
        {
            InitializeComponent();
            formType = FormTypesEnum.AddType;
            // The parameter and optimization groups stay hidden in this mode, so their heights (50
            // and 139 in the designer) are taken off, making the form 189 pixels shorter.
            Height = Height - pnEditParams.Height - gbOptimization.Height;
        }

        public AddNewReport(ReportItem reportItem)
        {
            InitializeComponent();
            formType = FormTypesEnum.ClonType;
            if (reportItem != null)
            {
                this.reportItem = reportItem;
            }
            Height = Height - pnEditParams.Height - gbOptimization.Height;
        }

        /// <summary>
        /// Only the edit mode shows the options and fills them from the item's saved settings.
        /// </summary>
        public AddNewReport(ReportItem reportItem, Report report)
        {
            InitializeComponent();
            formType = FormTypesEnum.EditType;
            this.report = report;
            if (reportItem != null)
            {
                this.reportItem = reportItem;
                chkOptimization.Checked = reportItem.AdditionalReportSettings.Optimization;

                // Reverses the encoding built on OK: 0 means fixed checked and the second box
                // cleared, a positive value means both checked with the spin edit set to it, and
                // any negative value leaves the designer defaults.
                int fixedTripSplitterIndex = reportItem.AdditionalReportSettings.FixedTripSplitterIndex;
                if (fixedTripSplitterIndex == 0)
                {
                    // Checking this box fires chkOK_CheckedChanged first; the lines after it then
                    // set the final enabled and checked states.
                    chkFixedTripSplitter.Checked = true;
                    chkDynTripSplitter.Enabled = true;
                    nsFixedTripSplitter.Enabled = false;
                    chkDynTripSplitter.Checked = false;
                }
                else if (fixedTripSplitterIndex > 0)
                {
                    chkFixedTripSplitter.Checked = true;
                    chkDynTripSplitter.Enabled = nsFixedTripSplitter.Enabled = true;
                    chkDynTripSplitter.Checked = true;
                    nsFixedTripSplitter.EditValue = (decimal)fixedTripSplitterIndex;
                }

                // Same scheme as above: 0 is fixed without silent mode, a positive value is fixed
                // with silent mode, and a negative value leaves both boxes cleared.
                int fixedLoadMaps = reportItem.AdditionalReportSettings.FixedLoadMaps;
                if (fixedLoadMaps == 0)
                {
                    chkFixedLoadMaps.Checked = true;
                    chkFixedLoadMapsSilentMode.Enabled = true;
                    chkFixedLoadMapsSilentMode.Checked = false;
                }
                else if (fixedLoadMaps > 0)
                {
                    chkFixedLoadMaps.Checked = true;
                    chkFixedLoadMapsSilentMode.Enabled = true;
                    chkFixedLoadMapsSilentMode.Checked = true;
                }
            }
            pnEditParams.Visible = gbOptimization.Visible = true;
        }

        private void CallBackFormOpening(object sender, EventArgs e)
        {
            switch (formType)
            {
                case FormTypesEnum.AddType:
                    Text = str_AddNewReport;
                    btAccept.Text = str_Add;
                    btClose.Text = str_Cancel;
                    break;
                case FormTypesEnum.EditType:
                    // The caption is the mode text, then resource string 25397, then the current
                    // name.
                    Text = str_EditReportsParam + ResourceStringTable.GetString(25397) + reportItem.ReportName;
                    TbReportName.Text = reportItem.ReportName;
                    btAccept.Text = str_Save;
                    btClose.Text = str_Cancel;
                    break;
                case FormTypesEnum.ClonType:
                    Text = str_CloneReport + ResourceStringTable.GetString(25397) + reportItem.ReportName;
                    // A clone starts with the source name plus resource string 25397 and the
                    // str_user text, so it is not identical to the original.
                    TbReportName.Text = reportItem.ReportName + ResourceStringTable.GetString(25397) + str_user;
                    btAccept.Text = str_Add;
                    btClose.Text = str_Cancel;
                    break;
            }
        }

        private void CallbackAcceptChanges(object sender, EventArgs e)
        {
            // Checked before the mode branch, so an empty name is refused in every mode.
            if (string.IsNullOrEmpty(ReportName))
            {
                XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }

            // Add and clone modes skip this block and simply close with IsOK set.
            if (reportItem != null && formType == FormTypesEnum.EditType)
            {
                if (reportItem.ReportName != ReportName)
                {
                    // The duplicate check runs only when the name changed. The rename is applied
                    // after the options are saved.
                    if (ReportsList.IsReportAlreadyExists(ReportName, reportItem))
                    {
                        XtraMessageBox.Show(str_ReportAlreadyExists);
                        return;
                    }
                }

                bool optimization = chkOptimization.Checked;
                // Gives -1 when the fixed box is off, 0 when it is on and the second box is off,
                // or the spin value (1 to 10) when both are on. For example, with both checked and
                // the spin edit at 3, the result is 3.
                int fixedTripSplitterIndex = chkFixedTripSplitter.Checked
                    ? (chkDynTripSplitter.Checked ? (int)(decimal)nsFixedTripSplitter.EditValue : 0)
                    : -1;
                int fixedLoadMaps;
                if (!chkFixedLoadMaps.Checked)
                {
                    fixedLoadMaps = -1;
                }
                else if (!chkFixedLoadMapsSilentMode.Checked)
                {
                    fixedLoadMaps = 0;
                }
                else
                {
                    fixedLoadMaps = 1;
                }

                AdditionalReportSettings settings = reportItem.AdditionalReportSettings;
                // The template is written only when at least one option differs from the stored
                // settings, so a rename alone never saves the template.
                if (settings.Optimization != optimization
                    || settings.FixedTripSplitterIndex != fixedTripSplitterIndex
                    || settings.FixedLoadMaps != fixedLoadMaps)
                {
                    // Each parameter is created with its data type if the template lacks it. Its
                    // Expression is then replaced with the new value as text.
                    Parameter optimizationParameter = report.GetParameter(AdditionalReportSettings.OptimizationParameterName);
                    if (optimizationParameter == null)
                    {
                        optimizationParameter = new Parameter(AdditionalReportSettings.OptimizationParameterName);
                        optimizationParameter.DataType = typeof(bool);
                        report.Parameters.Add(optimizationParameter);
                    }
                    // bool.ToString yields "True" or "False", so it is lowered to the C# literals
                    // "true" and "false" for the expression.
                    optimizationParameter.Expression = optimization.ToString().ToLower();

                    Parameter tripSplitterParameter = report.GetParameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                    if (tripSplitterParameter == null)
                    {
                        tripSplitterParameter = new Parameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                        tripSplitterParameter.DataType = typeof(int);
                        report.Parameters.Add(tripSplitterParameter);
                    }
                    tripSplitterParameter.Expression = fixedTripSplitterIndex.ToString();

                    Parameter loadMapsParameter = report.GetParameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                    if (loadMapsParameter == null)
                    {
                        loadMapsParameter = new Parameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                        loadMapsParameter.DataType = typeof(int);
                        report.Parameters.Add(loadMapsParameter);
                    }
                    loadMapsParameter.Expression = fixedLoadMaps.ToString();

                    try
                    {
                        // On failure the method returns with IsOK still false. The form stays
                        // open, and neither the settings nor the name have been changed.
                        report.Save(reportItem.TemplateName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(str_ErrorSavingTheTemplate + Environment.NewLine + reportItem.TemplateName + Environment.NewLine + ex.Message);
                        return;
                    }

                    // The in-memory settings are updated only after a successful save, so they
                    // match what was written to the template file.
                    reportItem.AdditionalReportSettings.Optimization = optimization;
                    reportItem.AdditionalReportSettings.FixedTripSplitterIndex = fixedTripSplitterIndex;
                    reportItem.AdditionalReportSettings.FixedLoadMaps = fixedLoadMaps;
                }

                // The rename runs after the options are saved. If that save fails, the name is
                // left unchanged.
                if (reportItem.ReportName != ReportName)
                {
                    ReportsList.UpdateReports(reportItem, ReportName);
                }
            }

            IsOK = true;
            Close();
        }

        private void CallbackCloseSave(object sender, EventArgs e)
        {
            // btClose also has DialogResult.Cancel and is the form's CancelButton, so Esc takes
            // the same path and IsOK remains false.
            Close();
        }

        private void CallbackKeyPressTbReportName(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) is always allowed through so typed text can still be
            // deleted.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            // Blocks typed characters that Path reports as invalid in file names.
            if (Path.GetInvalidFileNameChars().Any(c => e.KeyChar == c))
            {
                e.Handled = true;
            }
        }

        private void chkOK_CheckedChanged(object sender, EventArgs e)
        {
            // The second box can be used only while the fixed box is checked. The label and spin
            // edit also need the second box, matching the value chosen on OK.
            chkDynTripSplitter.Enabled = chkFixedTripSplitter.Checked;
            lbFixedTripSplitter.Enabled = nsFixedTripSplitter.Enabled = chkFixedTripSplitter.Checked && chkDynTripSplitter.Checked;
        }

        private void chkFailed_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the same rule when only the second box changes.
            lbFixedTripSplitter.Enabled = nsFixedTripSplitter.Enabled = chkFixedTripSplitter.Checked && chkDynTripSplitter.Checked;
        }

        private void chkFixedLoadMaps_CheckedChanged(object sender, EventArgs e)
        {
            // Silent mode can be changed only while fixed card unloading is checked. Its checked
            // state is kept, but it is ignored on OK when the parent box is off.
            chkFixedLoadMapsSilentMode.Enabled = chkFixedLoadMaps.Checked;
        }
    }
}
