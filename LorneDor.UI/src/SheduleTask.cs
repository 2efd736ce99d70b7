/*
 * Extends the base scheduled-task type with the desktop side of running it: it keeps a list of UI
 * report wrappers, works out when the task should next fire, exports every valid report into a
 * timestamped folder, and mails the results. CalculateNextSheduledTime decodes RepeatRate by
 * schedule type (days between runs for daily, a weekday bit mask for weekly, a day-of-month bit
 * mask for monthly) and stores NextSheduledTime. ExecuteTask needs that value to be set, builds
 * CurrExportDirectory from it, calls each report's MakeAndExport, then SendReports, and then
 * recomputes the next time. Errors go to the shell logger and to a text log whose path sits in a
 * static field shared by every instance.
 */
using AGInterfaces;
using DevExpress.XtraEditors;
using FastReport;
using Ionic.Zip;
using MsgPack.Serialization;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace LorneDor.UI
{
    public class SheduleTask : LorneDor.SheduleTask
    {
        /// <summary>
        /// Index 0 is Monday, matching bit 0 of the weekly RepeatRate mask and the Monday-first day
        /// index used in CalculateNextSheduledTime.
        /// </summary>
        readonly string[] dayNames = new string[7] { str_Mo, str_Tu, str_We, str_Th, str_Fr, str_Sa, str_Su };
        public List<SheduledReport> SReportsListUI { get; set; }

        /// <summary>
        /// Hides the base member; the attributes keep the shell out of both MessagePack and
        /// SharpSerializer output, so it must be set again after deserialization.
        /// </summary>
        [MessagePackIgnore, ExcludeFromSerialization]
        public new IAutoGRAPHShell baseShellProvider
        {
            get { return shellProvider; }
            set
            {
                // Setting the shell passes it to every report already in SReportsListUI; reports
                // added later through AddNewSheduledReport do not get it from here.
                shellProvider = value;
                if (SReportsListUI != null)
                    foreach (SheduledReport t in SReportsListUI)
                        t.baseShellProvider = value;
                // errorLogPath is static, so the most recent non-null shell assigned to any task
                // decides where every task writes its error log.
                if (baseShellProvider != null) errorLogPath = Path.Combine(baseShellProvider.UserDataFolder, "SheduleTasks", "Error_log.txt");
            }
        }
        public string RepeatedRateStr => GetRepeatedRateStr();
        /// <summary>
        /// Used by ExecuteTask whenever ExportDirectory is null or empty.
        /// </summary>
        public string DefaultExportDirectory => Path.Combine(baseShellProvider.UserDataFolder, "SheduleTasks", "ExportDirectory");
        public string NextSheduledTimeStr => NextSheduledTime == null ? str_NotDefined : NextSheduledTime.ToString();
        static string errorLogPath;
        IAutoGRAPHShell shellProvider;
        [Translatable]
        public string
            str_OneOrMoreReportsAreIncorrect = "Хотя бы 1 отчёт задан неверно ";

        /// <summary>
        /// Read only by the Daily branch of CalculateNextSheduledTime; when it is null, the Daily
        /// schedule is computed from the current clock instead.
        /// </summary>
        public DateTime? PrevSheduledTime;

        public SheduleTask(IAutoGRAPHShell _baseShellProvider)
        {
            SheduledTimes = new List<TimeSpan>();
            baseShellProvider = _baseShellProvider;
            SReportsListUI = new List<SheduledReport>();
        }

        /// <summary>
        /// Copies settings from a plain base task and wraps each of its reports; SheduledTimes and
        /// EmailList are assigned by reference, so both tasks share those lists.
        /// </summary>
        public SheduleTask(LorneDor.SheduleTask task)
        {
            IsActive = task.IsActive;
            MailOwnSettings = task.MailOwnSettings;
            SMTPServer = task.SMTPServer;
            MailPort = task.MailPort;
            ConnectionType = task.ConnectionType;
            MailAddress = task.MailAddress;
            MailPassword = task.MailPassword;
            ExportDirectory = task.ExportDirectory;
            TaskName = task.TaskName;
            SheduleDTType = task.SheduleDTType;
            RepeatRate = task.RepeatRate;
            needZip = task.needZip;
            SheduledTimes = task.SheduledTimes;
            EmailList = task.EmailList;
            baseShellProvider = shellProvider;
            SReportsListUI = new List<SheduledReport>();
            foreach (LorneDor.SheduledReport r in task.SReportsList)
                SReportsListUI.Add(new SheduledReport(shellProvider, r));
        }

        public SheduleTask(IAutoGRAPHShell _baseShellProvider, SheduleTask task)
        {
            IsActive = task.IsActive;
            MailOwnSettings = task.MailOwnSettings;
            SMTPServer = task.SMTPServer;
            MailPort = task.MailPort;
            ConnectionType = task.ConnectionType;
            MailAddress = task.MailAddress;
            MailPassword = task.MailPassword;
            ExportDirectory = task.ExportDirectory;
            TaskName = task.TaskName;
            SheduleDTType = task.SheduleDTType;
            RepeatRate = task.RepeatRate;
            needZip = task.needZip;
            baseShellProvider = _baseShellProvider;
            SheduledTimes = task.SheduledTimes;
            EmailList = task.EmailList;
            // The report list itself is shared with the source task, so adding or removing reports
            // through either object changes both.
            SReportsListUI = task.SReportsListUI;
        }

        public SheduleTask(IAutoGRAPHShell _baseShellProvider, LorneDor.SheduleTask task)
        {
            IsActive = task.IsActive;
            MailOwnSettings = task.MailOwnSettings;
            SMTPServer = task.SMTPServer;
            MailPort = task.MailPort;
            ConnectionType = task.ConnectionType;
            MailAddress = task.MailAddress;
            MailPassword = task.MailPassword;
            ExportDirectory = task.ExportDirectory;
            TaskName = task.TaskName;
            SheduleDTType = task.SheduleDTType;
            RepeatRate = task.RepeatRate;
            needZip = task.needZip;
            baseShellProvider = _baseShellProvider;
            SheduledTimes = task.SheduledTimes;
            // Each base report is wrapped in a new UI report that is given the same shell passed
            // to this constructor.
            SReportsListUI = new List<SheduledReport>();
            foreach (LorneDor.SheduledReport r in task.SReportsList)
                SReportsListUI.Add(new SheduledReport(_baseShellProvider, r));
            EmailList = task.EmailList;
        }

        public void AddNewSheduledReport(SheduledReport report)
        {
            SReportsListUI.Add(report);
        }

        /// <summary>
        /// Clears NextSheduledTime, then finds the first slot that is not yet past; returns true
        /// only when a time was set. Any exception, including indexing SheduledTimes[0] when the
        /// list is empty, is logged, and the method returns false with NextSheduledTime left null.
        /// </summary>
        public bool CalculateNextSheduledTime()
        {
            bool res = false;
            try
            {
                NextSheduledTime = null;
                DateTime currT = DateTime.Now;
                switch (SheduleDTType)
                {
                    case SheduleDTTypes.Daily:
                        // After a previous run, the first entry in list order whose time of day is
                        // later than that run's time is taken for today; otherwise the first entry
                        // is used, RepeatRate days after the previous run's date.
                        if (PrevSheduledTime != null)
                        {
                            foreach (TimeSpan t in SheduledTimes)
                                if (PrevSheduledTime.Value.TimeOfDay < t)
                                {
                                    NextSheduledTime = currT.Date + t;
                                    return true;
                                }
                            NextSheduledTime = PrevSheduledTime.Value.Date.AddDays(RepeatRate) + SheduledTimes[0];
                        }
                        else
                        {
                            // With no previous run, a slot counts only if the current time plus
                            // AddTime is not past it. For example, at 14:00 with zero AddTime and
                            // times {09:00, 18:00}, today 18:00 is chosen; at 19:00, tomorrow
                            // 09:00 is chosen.
                            foreach (TimeSpan t in SheduledTimes)
                                if (currT.Add(AddTime).TimeOfDay <= t)
                                {
                                    NextSheduledTime = currT.Date + t;
                                    return true;
                                }
                            NextSheduledTime = currT.AddDays(1d).Date + SheduledTimes[0];
                        }
                        break;
                    case SheduleDTTypes.Weekly:
                        // DayOfWeek counts Sunday as 0; this remaps it so Monday is 0 and Sunday
                        // is 6, in line with the bit order of RepeatRate.
                        int dow = (int)currT.DayOfWeek;
                        dow = dow == 0 ? 6 : dow - 1;
                        bool[] dows = new bool[7];
                        // Bit i of RepeatRate marks weekday i; for example, RepeatRate 5 (binary
                        // 101) selects Monday and Wednesday.
                        for (int i = 0; i < 7; ++i)
                            dows[i] = ((RepeatRate >> i) & 1) == 1;
                        if (dows[dow])
                            foreach (TimeSpan t in SheduledTimes)
                                if (currT.Add(AddTime).TimeOfDay <= t)
                                {
                                    NextSheduledTime = currT.Date + t;
                                    return true;
                                }
                        // Looks one to seven days ahead and takes the first selected weekday; i =
                        // 7 wraps back to today's weekday for next week. If no bit is set, nothing
                        // is found and the method returns false.
                        for (int i = 1; i < 8; ++i)
                            if (dows[(dow + i) % 7])
                            {
                                NextSheduledTime = currT.AddDays(i).Date + SheduledTimes[0];
                                return true;
                            }
                        break;
                    case SheduleDTTypes.Monthly:
                        // curD is the zero-based day of the month, so the 15th gives 14.
                        int curD = currT.Day - 1, daysInMonth = DateTime.DaysInMonth(currT.Year, currT.Month);
                        bool[] dDays = new bool[32];
                        // Bits 0 to 30 stand for days 1 to 31, and bit 31 means the last day of
                        // the month; for example, 1 << 14 selects the 15th.
                        for (int i = 0; i < 32; ++i)
                            dDays[i] = ((RepeatRate >> i) & 1) == 1;
                        // Today qualifies if its own bit is set, or if today is the month's last
                        // day and the "last day" bit is set.
                        if (dDays[curD] || (curD == daysInMonth - 1 && dDays[31]))
                            foreach (TimeSpan t in SheduledTimes)
                                if (currT.Add(AddTime).TimeOfDay <= t)
                                {
                                    NextSheduledTime = currT.Date + t;
                                    return true;
                                }
                        // Scans the remaining days of this month, skipping indexes that do not
                        // exist in it; for example, in a 30-day month, index 30 (the 31st) is
                        // rejected by the daysInMonth test.
                        for (int i = 1; i <= daysInMonth - curD; ++i)
                            if ((curD + i) % 32 < daysInMonth && dDays[(curD + i) % 32])
                            {
                                NextSheduledTime = currT.AddDays(i).Date + SheduledTimes[0];
                                return true;
                            }
                        // Bit 31 of RepeatRate means "last day of the month". If today is not
                        // already the last day, this schedules the first time of day on the
                        // month's final date. curD is zero-based, so the last day is
                        // daysInMonth - 1; its own times were checked above.
                        if (curD != daysInMonth - 1 && dDays[31])
                        {
                            NextSheduledTime = new DateTime(currT.Year, currT.Month, daysInMonth) + SheduledTimes[0];
                            return true;
                        }
                        // Looks one and then two months ahead and takes the lowest selected day;
                        // bit 31 maps to that month's final day, and a day number larger than the
                        // month, such as the 31st in a 30-day month, is skipped.
                        for (int m = 1; m < 3; ++m)
                        {
                            DateTime newD = currT.AddMonths(m);
                            daysInMonth = DateTime.DaysInMonth(newD.Year, currT.AddMonths(m).Month);
                            for (int d = 0; d < 32; ++d)
                                if (dDays[d])
                                {
                                    if (d == 31)
                                    {
                                        // Starting from the first day of the current month avoids
                                        // the day clamping AddMonths applies; adding daysInMonth -
                                        // 1 days lands on the last day of month m.
                                        NextSheduledTime = new DateTime(currT.Year, currT.Month, 1).AddMonths(m).AddDays(daysInMonth - 1) + SheduledTimes[0];
                                        return true;
                                    }
                                    if (d + 1 > daysInMonth)
                                        continue;
                                    NextSheduledTime = new DateTime(currT.Year, currT.Month, 1).AddMonths(m).AddDays(d) + SheduledTimes[0];
                                    return true;
                                }
                        }
                        break;
                }
                res = NextSheduledTime != null;
            }
            catch (Exception ex)
            {
                baseShellProvider.Logger.LogError(str_NextTimeCalculationError + " сбора отчётов " + TaskName, ex);
                WriteErrorLog(str_NextTimeCalculationError + " сбора отчётов " + TaskName, ex);
                res = false;
                NextSheduledTime = null;
            }
            return res;
        }
        /// <summary>
        /// An unscheduled task fails here before any of the field checks in the overload below run.
        /// </summary>
        public bool IsCorrect()
        {
            if (NextSheduledTime == null)
                return false;
            string s;
            return IsCorrect(out s);
        }
        public bool IsCorrect(out string Message)
        {
            // Only the first failing field check sets the message; an invalid report then
            // overwrites it. With a valid task, Message stays empty and the method returns true.
            Message = "";
            if (string.IsNullOrEmpty(TaskName))
                Message = str_TaskNameNotDefined;
            else if (SheduledTimes.Count == 0)
                Message = str_TaskTimeNotDefined;
            else if (RepeatRate == 0 || string.IsNullOrEmpty(GetRepeatedRateStr()))
                Message = str_TaskPeriodNotDefined;
            else if (SReportsListUI.Count == 0)
                Message = str_ReportsListNotDefined;
            foreach (SheduledReport r in SReportsListUI)
                if (!r.IsCorrect())
                    Message = str_OneOrMoreReportsAreIncorrect;
            return string.IsNullOrEmpty(Message);
        }
        /// <summary>
        /// Builds the human-readable period from RepeatRate. For example, a weekly mask of 5 gives
        /// the weekday label, then Mo and We joined by a comma; a zero mask yields an empty string,
        /// which IsCorrect treats as an undefined period.
        /// </summary>
        public string GetRepeatedRateStr()
        {
            string res = "";
            switch (this.SheduleDTType)
            {
                case SheduleDTTypes.Daily:
                    if (RepeatRate > 0)
                        res = str_Periodicity + ": " + RepeatRate.ToString() + " " + str_Days;
                    break;
                case SheduleDTTypes.Weekly:
                    res = str_ByDayOfTheWeek + ": ";
                    for (int i = 0; i < 7; ++i)
                        if (((RepeatRate >> i) & 1) == 1)
                            res += dayNames[i] + ", ";
                    // Drops the trailing ", " left by the loop; it is skipped when RepeatRate is 0
                    // so that only the label is not trimmed.
                    res = RepeatRate == 0 ? "" : res.Remove(res.Length - 2);
                    break;
                case SheduleDTTypes.Monthly:
                    res = str_ByDaysOfTheMonth + ": ";
                    for (int i = 0; i < 32; ++i)
                        if (((RepeatRate >> i) & 1) == 1)
                            res += (i == 31 ? str_Last : (i + 1).ToString()) + ", ";
                    res = RepeatRate == 0 ? "" : res.Remove(res.Length - 2);
                    break;
                default: break;
            }
            return res;
        }
        /// <summary>
        /// Manual run: an invalid task shows an error box and returns its reason in e without
        /// exporting anything.
        /// </summary>
        internal bool TryRunTask(out string e)
        {
            bool res;
            string m;
            bool corr = IsCorrect(out m);
            if (!corr)
            {
                XtraMessageBox.Show(str_TaskIncorrect + " - " + m, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e = str_TaskIncorrect + " - " + m;
                res = false;
            }
            else
            {
                // Stamping the run with the current moment passes ExecuteTask's null check and
                // names the export folder after the time of this manual run.
                NextSheduledTime = DateTime.Now;
                FastReport.EnvironmentSettings settings = new FastReport.EnvironmentSettings();
                settings.ReportSettings.ShowProgress = false;
                res = ExecuteTask(out e);
                settings.ReportSettings.ShowProgress = true;
            }
            return res;
        }
        internal void RunTask()
        {
            // The outcome and message are discarded here; failures reach only the logs written
            // inside ExecuteTask.
            ExecuteTask(out string e);
        }
        /// <summary>
        /// Returns false with a reason in e when no run time is set, when the export folder ends up
        /// empty, or when an exception is thrown. In each of the last two cases the next run time
        /// is still recalculated.
        /// </summary>
        internal bool ExecuteTask(out string e)
        {
            string ME = string.Empty;
            e = ME;
            bool res = true;
            try
            {
                if (NextSheduledTime == null)
                {
                    e = str_NextTimeCalculationError;
                    return false;
                }
                // The folder name is the task name plus the scheduled minute; for example, a task
                // named A run at 14:30 on 3 May 2024 gets A_03.05.2024_14.30, so two runs in the
                // same minute share a folder.
                CurrExportDirectory = Path.Combine(string.IsNullOrEmpty(ExportDirectory) ? DefaultExportDirectory : ExportDirectory,
                                                   TaskName + "_" + NextSheduledTime.Value.ToString("dd.MM.yyyy_HH.mm") + Path.DirectorySeparatorChar);
                Directory.CreateDirectory(CurrExportDirectory);
                // Reports that fail their own check are skipped silently; the task only fails
                // later if no report produced a file.
                foreach (SheduledReport r in SReportsListUI)
                    if (r.IsCorrect())
                        r.MakeAndExport(this);
                if (EmailList != null)
                    if (EmailList.Any())
                        SendReports(EmailList);
                // This check runs after mailing, so recipients are sent the failure text in the
                // body before the method reports the failure.
                if (!Directory.GetFiles(CurrExportDirectory).Any())
                {
                    res = false;
                    e = str_FailedToGenerateReports;
                }
                CalculateNextSheduledTime();
            }
            catch (Exception ex)
            {
                baseShellProvider.Logger.LogError(str_ErrorDuringTaskExecution + $" №{TaskName}", ex);
                e = ex.Message;
                CalculateNextSheduledTime();
                WriteErrorLog(str_ErrorDuringTaskExecution + $" №{TaskName}", ex);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// e is the list of recipient addresses; each address gets its own message, and a send
        /// failure for one address is logged and skipped.
        /// </summary>
        void SendReports(IEnumerable<string> e)
        {
            string[] files = null;
            int i = 0;
            string file = null;
            SmtpClient SMTPClient;
            try
            {
                // ConnectionType 1 enables SSL; any other value connects without it.
                if (MailOwnSettings)
                    SMTPClient = new SmtpClient
                    {
                        Host = SMTPServer,
                        Port = MailPort,
                        EnableSsl = ConnectionType == 1,
                        Credentials = new NetworkCredential(MailAddress, MailPassword)
                    };
                else
                    SMTPClient = new SmtpClient
                    {
                        Host = "smtp.gmail.com",
                        Port = 25,
                        EnableSsl = true,
                        Credentials = new NetworkCredential("reports@mail.example", "<SMTP_PASSWORD>")
                    };
            }
            catch (Exception ex)
            {
                baseShellProvider.Logger.LogError(TaskName + " - " + str_SMTPConnectionError, ex);
                WriteErrorLog(str_SMTPConnectionError, ex);
                return;
            }
            string z_n = Path.Combine(CurrExportDirectory, "Report.zip");
            if (needZip && Directory.GetFiles(CurrExportDirectory).Any())
            {
                // Entry names are encoded with code page 866.
                using (ZipFile zip = new ZipFile(System.Text.Encoding.GetEncoding(866)))
                {
                    files = Directory.GetFiles(CurrExportDirectory);
                    for (i = 0; i < files.Length; ++i)
                    {
                        file = files[i];
                        // A Report.zip left by an earlier run in the same folder is not packed
                        // into the new archive.
                        if (string.Equals(Path.GetFileName(file), "Report.zip", StringComparison.OrdinalIgnoreCase))
                            continue;
                        // An empty directory path puts every file at the archive root.
                        zip.AddFile(file, "");
                    }
                    zip.Save(z_n);
                }
            }
            foreach (string adr in e)
                try
                {
                    using (var message = new MailMessage(MailOwnSettings ? MailAddress : "reports@mail.example", adr, str_SheduledReports,
                        Directory.GetFiles(CurrExportDirectory).Any() ?
                        str_SheduledReportsByTask + " - " + TaskName :
                        str_ErrorInTask + " - " + TaskName + " - " + str_FailedToGenerateReports))
                    {
                    // Custom headers carry the shell's scheme file name and GUID.
                    message.Headers.Add("AutoGRAPHSchemeFileName", baseShellProvider.SchemeFileName);
                    message.Headers.Add("AutoGRAPHContactType", "LorneDor");
                    message.Headers.Add("AutoGRAPHSchemeGuid", baseShellProvider.SchemeGuid.ToString());
                    if (needZip)
                    {
                        // In zip mode only the archive is attached, and only if it was created
                        // above.
                        if (File.Exists(z_n))
                            message.Attachments.Add(new Attachment(z_n));
                    }
                    else
                    {
                        files = Directory.GetFiles(CurrExportDirectory);
                        for (i = 0; i < files.Length; ++i)
                        {
                            string f = files[i];
                            message.Attachments.Add(new Attachment(f));
                        }
                    }
                    SMTPClient.Send(message);
                    }
                }
                catch (Exception ex)
                {
                    baseShellProvider.Logger.LogError(str_SendMailError + " на адрес " + adr + " отчёта " + TaskName, ex);
                    WriteErrorLog(str_SendMailError + " - " + adr, ex);
                    continue;
                }
            SMTPClient.Dispose();
        }
        /// <summary>
        /// Appends one line with the local time, the caller's text, and the exception message, plus
        /// the inner exception's message when there is one. FileMode.Append creates the file if it
        /// is missing, but not its folder.
        /// </summary>
        internal static void WriteErrorLog(string e, Exception E)
        {
            string S = DateTime.Now.ToString() + ": " + e + " - " + E.Message;
            if (E.InnerException != null)
                S += " - " + E.InnerException.Message;
            using (FileStream ME = new FileStream(errorLogPath, FileMode.Append))
                using (StreamWriter EE = new StreamWriter(ME))
                    EE.WriteLine(S);
        }
    }
}
