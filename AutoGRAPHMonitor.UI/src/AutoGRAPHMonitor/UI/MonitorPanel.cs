/*
 * Ties the monitor panel's toolbar to the shared monitor controller. Start and Stop call
 * monitor.controller and start or stop a timer that shows event and mail queue lengths in the
 * status bar. The date range, the severity check boxes and switching to the device-events tab all
 * rebuild deEvents through Apply with the current range and severity mask. AddItem can run on any
 * thread: it hands work to the first open form's UI thread, which adds the entry to the event grid
 * and may show a popup. The shell and monitor fields must be set before Load, because onLoad uses
 * both.
 */
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI {
    public partial class MonitorPanel : ModuleControl {

        /// <summary>
        /// Static, so every panel shares one alert control; each popup is owned by the first open
        /// form.
        /// </summary>
        static readonly CustomAlertControl notifier = new CustomAlertControl() { AutoHeight = true };

        /// <summary>
        /// Indexed by rule severity 0 to 2; any other severity gets no status image.
        /// </summary>
        readonly Image[] smallImgs = new Image[] { Properties.Resources.ImageResource16, Properties.Resources.ImageResource17, Properties.Resources.ImageResource15 };

        internal IAutoGRAPHShell shell;
        internal MonitorModule monitor;

        /// <summary>
        /// Gradient color pairs indexed by severity; if this is null or the severity is out of
        /// range, both popup colors stay Color.Empty.
        /// </summary>
        private Tuple<Color, Color>[] rulesBGs;

        [Translatable]
        public string str_QueueEvents = "Количество непросмотренных событий ({0}) было равным или превышало максимум";
        [Translatable]
        public string str_QueueMails = "Количество электронных сообщений, ожидающих отправки ({0})";
        [Translatable]
        public string parmFinal = StringResourceCache.LookupString(15231);


        public MonitorPanel() {
            InitializeComponent();
        }

        private void onLoad(object sender, EventArgs e) {
            if (this.DesignMode)
                return;

            // Unsubscribing here means the setup below runs at most once for this handler.
            this.Load -= new EventHandler(this.onLoad);

            // The default range runs from midnight today to midnight tomorrow. Setting these
            // values raises EditValueChanged, which calls onRemakeSchemeClick.
            bi_from.EditValue = DateTime.Now.Date;
            bi_to.EditValue = DateTime.Now.Date.AddDays(1);
            eventGrid.Shell = deEvents.Shell = shell;
            deEvents.SchemeGuid_2_SchemeFilter(shell.SchemeGuid.ToString());

            // A null controller is treated as stopped.
            SetRunningState(monitor.controller != null && monitor.controller.State);
            if (monitor.controller != null && monitor.controller.State)
                this.timerOneSec.Start();
        }


        internal void SetRunningState(bool running) {

            bi_start.Enabled = !running;
            bi_stop.Enabled = running;

            // Both queue bars are visible only while the monitor runs.
            si_queueevents.Visibility = si_queuemails.Visibility = running ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void onStopClick(object sender, ItemClickEventArgs e) {

            // The Stop entry is logged before the controller check, so it appears even without a
            // controller.
            eventGrid.AddItem(EventType.Stop);

            this.timerOneSec.Stop();
            if (monitor.controller == null) return;

            monitor.controller.Stop();
        }

        private void onStartClick(object sender, ItemClickEventArgs e) {

            if (monitor.controller != null) monitor.controller.Start();

            timerOneSec.Start();
            eventGrid.AddItem(EventType.Start);
        }

        internal void ApplyConfiguration(string[] assemblies, ModIndSettings settings) {
            eventGrid.RaiseConfigurationChanged(assemblies, settings);
            deEvents.RaiseConfigurationChanged(null, settings);
        }

        private void onTabPageChanged(object c, TabPageChangedEventArgs e) {
            // The range and severity controls are enabled only on the device-events tab, and
            // switching to that tab re-queries it with their current values.
            bi_from.Enabled
             = bi_to.Enabled
             = si_interval.Enabled
             = cb_use_greater.Enabled
             = cb_use_error.Enabled
             = cb_use_info.Enabled = e.Page == pg_devevents;

            if (e.Page == pg_devevents)
                if (monitor.controller != null)
                    deEvents.Apply((DateTime)bi_from.EditValue, (DateTime)bi_to.EditValue, levelsMask, monitor.controller);
        }

        private void onRemakeSchemeClick(object sender, EventArgs e) {
            if (monitor.controller != null)
                deEvents.Apply((DateTime)bi_from.EditValue, (DateTime)bi_to.EditValue, levelsMask, monitor.controller);
        }

        private void timerOneSec_Tick(object sender, EventArgs e) {
            if (monitor.controller == null) return;
            int value = monitor.controller.QueueLength;
            RepositoryItemProgressBar pbr = si_queueevents.Edit as RepositoryItemProgressBar;
            // The bar's Maximum only grows: it starts at 30, a queue of 42 raises it to 42, and it
            // is never lowered afterward.
            if (pbr != null && value > pbr.Maximum)
                pbr.Maximum = value;
            si_queueevents.EditValue = value;
            si_queueevents.Hint = string.Format(str_QueueEvents, value);

            value = monitor.notifyQueue.Count;
            pbr = si_queuemails.Edit as RepositoryItemProgressBar;
            if (pbr != null && value > pbr.Maximum)
                pbr.Maximum = value;
            si_queuemails.EditValue = value;
            si_queuemails.Hint = string.Format(str_QueueMails, value);
        }

        private void onUseSeveritiesChanged(object sender, ItemClickEventArgs e) {
            if (monitor.controller != null)
                deEvents.Apply((DateTime)bi_from.EditValue, (DateTime)bi_to.EditValue, levelsMask, monitor.controller);
        }

        /// <summary>
        /// With Error and Information checked and Greater unchecked, the mask is Error |
        /// Information; with nothing checked it is 0.
        /// </summary>
        private EventSeverity levelsMask => (cb_use_error.Checked ? EventSeverity.Error : 0)
                            | (cb_use_greater.Checked ? EventSeverity.Greater : 0)
                            | (cb_use_info.Checked ? EventSeverity.Information : 0);

        public void AddItem(JournalItem item, RuleContainer rule, PreparedMessage formattedMessage) {
            try {
                // Marshals onto the UI thread of the first open form. Any exception, including one
                // thrown when no form is open, is dropped by the empty catch.
                Form mf = Application.OpenForms[0];
                mf.Invoke((Action)(() => {
                    bool isHandleCreated = this.IsHandleCreated;
                    // The grid is filled only after this control's handle exists, but the popup
                    // below can still show before then.
                    if (isHandleCreated)
                        eventGrid.AddItem(item, rule);
                    if (!rule.Rule.Action.IsPopup) return;

                    Tuple<Color, Color> c = this.rulesBGs != null && rule.Rule.Severity >= 0 && rule.Rule.Severity < this.rulesBGs.Length
                        ? this.rulesBGs[rule.Rule.Severity]
                        : null;
                    notifier.Show(mf, new CustomAlertInfo(item.DeviceName, formattedMessage.Message) {
                        Tag = item,
                        StatusImage = rule.Rule.Severity >= 0 && rule.Rule.Severity < smallImgs.Length ? smallImgs[rule.Rule.Severity] : null,
                        BackColor = c != null ? c.Item1 : Color.Empty,
                        BackColor2 = c != null ? c.Item2 : Color.Empty,
                        Image = item.DeviceImageSmall
                    });
                }));
            }
            catch {
            }
        }

        private void onAlertClick(object sender, ItemClickEventArgs e) { }
    }
}
