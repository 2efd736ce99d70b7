using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;

namespace LorneDor.UI
{
    /// <summary>
    /// Makes or edits a scheduled task: its name, start times, periodicity, the reports it makes (each for the
    /// chosen devices, period and export format), the addresses its reports are mailed to with the mail settings
    /// (MailSettingsForm), zipping and the export folder. OK checks the task and puts it into the list (in place of
    /// the task edited); a task that is not complete is refused with what it lacks.
    /// </summary>
    public class AddSheduledTaskForm : XtraForm
    {
        [Translatable] public string str_TaskName = "Task name";
        [Translatable] public string str_Times = "Start times (hh:mm; ...)";
        [Translatable] public string str_Periodicity = "Periodicity";
        [Translatable] public string str_Rate = "Every (days) / days mask";
        [Translatable] public string str_Reports = "Reports";
        [Translatable] public string str_Devices = "Devices";
        [Translatable] public string str_Period = "Period";
        [Translatable] public string str_ShiftStart = "From (minutes back)";
        [Translatable] public string str_ShiftEnd = "To (minutes back)";
        [Translatable] public string str_Format = "Export format";
        [Translatable] public string str_Emails = "E-mail addresses (;)";
        [Translatable] public string str_Zip = "Zip the reports";
        [Translatable] public string str_ExportDirectory = "Export folder";
        [Translatable] public string str_MailSettings = "Mail settings...";
        [Translatable] public string str_Active = "Active";
        [Translatable] public string str_TimesIncorrect = "Times must be hh:mm";

        private readonly SheduledTasksList tasksList;
        private readonly int taskIndex;
        private readonly IAutoGRAPHShell shell;
        private readonly SheduleTask task;

        internal readonly TextEdit txtName = new TextEdit { Name = "txtName" };
        internal readonly TextEdit txtTimes = new TextEdit { Name = "txtTimes" };
        internal readonly ComboBoxEdit cbPeriodicity = new ComboBoxEdit { Name = "cbPeriodicity" };
        internal readonly SpinEdit spRate = new SpinEdit { Name = "spRate" };
        internal readonly CheckedListBox clbReports = new CheckedListBox { Name = "clbReports", CheckOnClick = true };
        internal readonly CheckedListBox clbDevices = new CheckedListBox { Name = "clbDevices", CheckOnClick = true };
        internal readonly ComboBoxEdit cbPeriod = new ComboBoxEdit { Name = "cbPeriod" };
        internal readonly SpinEdit spShiftStart = new SpinEdit { Name = "spShiftStart" };
        internal readonly SpinEdit spShiftEnd = new SpinEdit { Name = "spShiftEnd" };
        internal readonly ComboBoxEdit cbFormat = new ComboBoxEdit { Name = "cbFormat" };
        internal readonly TextEdit txtEmails = new TextEdit { Name = "txtEmails" };
        internal readonly CheckEdit chkZip = new CheckEdit { Name = "chkZip" };
        internal readonly CheckEdit chkActive = new CheckEdit { Name = "chkActive" };
        internal readonly TextEdit txtExportDirectory = new TextEdit { Name = "txtExportDirectory" };
        internal readonly SimpleButton btnMail = new SimpleButton { Name = "btnMail" };
        internal readonly SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "OK" };
        internal readonly SimpleButton btnCancel = new SimpleButton { Name = "btnCancel", DialogResult = DialogResult.Cancel };

        public AddSheduledTaskForm(SheduledTasksList tasksList, SheduleTask task, int taskIndex, IAutoGRAPHShell shell)
        {
            this.tasksList = tasksList;
            this.taskIndex = taskIndex;
            this.shell = shell;
            this.task = task != null ? new SheduleTask(shell, task) { SReportsListUI = task.SReportsListUI.ToList() } : new SheduleTask(shell);
            InitializeComponent();
            Load += (s, e) => ShowTask();
        }

        /// <summary>The task as the form holds it (the list gets it on OK).</summary>
        public SheduleTask Task => task;

        private void InitializeComponent()
        {
            Text = str_TaskName;
            Size = new Size(560, 600);
            StartPosition = FormStartPosition.CenterParent;
            cbPeriodicity.Properties.Items.AddRange(new object[] { SheduleDTTypes.Daily, SheduleDTTypes.Weekly, SheduleDTTypes.Monthly });
            cbPeriod.Properties.Items.AddRange(Enum.GetValues(typeof(ReportPeriodTypes)).Cast<object>().ToArray());
            cbFormat.Properties.Items.AddRange(Enum.GetValues(typeof(ReportExportFormat)).Cast<object>().ToArray());
            chkZip.Text = str_Zip;
            chkActive.Text = str_Active;
            btnMail.Text = str_MailSettings;
            btnCancel.Text = "Cancel";
            int y = 8;
            void Row(string caption, Control control, int height = 22)
            {
                Controls.Add(new LabelControl { Text = caption, Location = new Point(8, y + 3), AutoSize = true });
                control.Location = new Point(200, y);
                control.Size = new Size(330, height);
                Controls.Add(control);
                y += height + 6;
            }
            Row(str_TaskName, txtName);
            Row(str_Times, txtTimes);
            Row(str_Periodicity, cbPeriodicity);
            Row(str_Rate, spRate);
            Row(str_Reports, clbReports, 90);
            Row(str_Devices, clbDevices, 90);
            Row(str_Period, cbPeriod);
            Row(str_ShiftStart, spShiftStart);
            Row(str_ShiftEnd, spShiftEnd);
            Row(str_Format, cbFormat);
            Row(str_Emails, txtEmails);
            Row(str_ExportDirectory, txtExportDirectory);
            chkZip.Location = new Point(8, y);
            chkActive.Location = new Point(200, y);
            btnMail.Location = new Point(380, y);
            btnMail.Size = new Size(150, 23);
            Controls.AddRange(new Control[] { chkZip, chkActive, btnMail });
            y += 34;
            btnOk.Location = new Point(370, y);
            btnCancel.Location = new Point(455, y);
            Controls.AddRange(new Control[] { btnOk, btnCancel });
            CancelButton = btnCancel;
            btnOk.Click += btnOk_Click;
            btnMail.Click += btnMail_Click;
        }

        private void ShowTask()
        {
            txtName.Text = task.TaskName ?? string.Empty;
            txtTimes.Text = task.SheduledTimes.Count == 0 ? string.Empty : task.Times;
            cbPeriodicity.SelectedItem = task.SheduleDTType;
            spRate.EditValue = (decimal)task.RepeatRate;
            chkZip.Checked = task.needZip;
            chkActive.Checked = task.IsActive;
            txtEmails.Text = task.EmailList == null ? string.Empty : string.Join("; ", task.EmailList);
            txtExportDirectory.Text = task.ExportDirectory ?? string.Empty;

            var first = task.SReportsListUI.FirstOrDefault();
            clbReports.Items.Clear();
            foreach (var report in ReportsList.reports.Where(r => !r.IsGroup))
                clbReports.Items.Add(new Choice(report.ReportID, report.ReportName), task.SReportsListUI.Any(r => r.ReportID == report.ReportID));
            clbDevices.Items.Clear();
            foreach (var device in shell.GetAccessibleDeviceNodes())
                clbDevices.Items.Add(new Choice(device.GUID, device.Name), first != null && first.GuidsList.Contains(device.GUID));
            cbPeriod.SelectedItem = first?.ReportPeriodType ?? ReportPeriodTypes.RPT_PrevDay;
            spShiftStart.EditValue = (decimal)(first?.ShiftTimeS ?? 0);
            spShiftEnd.EditValue = (decimal)(first?.ShiftTimeE ?? 0);
            cbFormat.SelectedItem = first?.ExportFormat ?? ReportExportFormat.REF_PDF;
        }

        private void btnMail_Click(object sender, EventArgs e)
        {
            using (var form = new MailSettingsForm(task.MailOwnSettings, task.SMTPServer, task.ConnectionType, task.MailPort, task.MailAddress, task.MailPassword))
            {
                shell.TranslateForm(form);
                form.ShowDialog(this);
                if (!form.formOk)
                    return;
                task.MailOwnSettings = form.MailOwnSettings;
                task.SMTPServer = form.SMTPServer;
                task.ConnectionType = form.ConnectionType;
                task.MailPort = form.MailPort;
                task.MailAddress = form.MailAddress;
                task.MailPassword = form.MailPassword;
            }
        }

        /// <summary>Takes the form's values into the task, checks it and, when it is complete, puts it into the list.</summary>
        internal bool Apply(out string message)
        {
            message = null;
            var times = new List<TimeSpan>();
            foreach (var part in (txtTimes.Text ?? string.Empty).Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!TimeSpan.TryParseExact(part, @"h\:mm", CultureInfo.InvariantCulture, out TimeSpan time))
                {
                    message = str_TimesIncorrect;
                    return false;
                }
                times.Add(time);
            }
            task.TaskName = txtName.Text;
            task.SheduledTimes = times.OrderBy(t => t).ToList();
            task.SheduleDTType = cbPeriodicity.SelectedItem is SheduleDTTypes type ? type : SheduleDTTypes.Daily;
            task.RepeatRate = Convert.ToInt32(spRate.EditValue, CultureInfo.InvariantCulture);
            task.needZip = chkZip.Checked;
            task.IsActive = chkActive.Checked;
            task.ExportDirectory = txtExportDirectory.Text;
            task.EmailList = (txtEmails.Text ?? string.Empty).Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var devices = clbDevices.CheckedItems.Cast<Choice>().Select(c => (Guid)c.Id).ToList();
            task.SReportsListUI = clbReports.CheckedItems.Cast<Choice>().Select(c => new SheduledReport(shell)
            {
                ReportID = (string)c.Id,
                GuidsList = devices,
                ReportPeriodType = cbPeriod.SelectedItem is ReportPeriodTypes period ? period : ReportPeriodTypes.RPT_PrevDay,
                ShiftTimeS = Convert.ToInt32(spShiftStart.EditValue, CultureInfo.InvariantCulture),
                ShiftTimeE = Convert.ToInt32(spShiftEnd.EditValue, CultureInfo.InvariantCulture),
                ExportFormat = cbFormat.SelectedItem is ReportExportFormat format ? format : ReportExportFormat.REF_PDF
            }).ToList();
            task.SReportsList = task.SReportsListUI.Cast<LorneDor.SheduledReport>().ToList();
            if (!task.IsCorrect(out message))
                return false;
            task.CalculateNextSheduledTime();
            if (taskIndex >= 0 && taskIndex < tasksList.TasksList.Count)
                tasksList.TasksList[taskIndex] = task;
            else
                tasksList.TasksList.Add(task);
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!Apply(out string message))
            {
                XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private sealed class Choice
        {
            public Choice(object id, string name)
            {
                Id = id;
                Name = name;
            }

            public object Id { get; }
            public string Name { get; }

            public override string ToString() => Name;
        }
    }
}
