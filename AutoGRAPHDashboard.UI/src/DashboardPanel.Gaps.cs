using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevSwitchPrmStatusInfo = AGInterfaces.DevSwitchPrmStatusInfo;

namespace AutoGRAPHDashboard.UI
{
    public partial class DashboardPanel
    {
        /// <summary>
        /// Set once the panel has been set up on load; from then on a change of the current
        /// element loads that element's dashboard.
        /// </summary>
        private bool dashboardInitialized;

        /// <summary>
        /// Sets the panel up when it is first shown: the background pattern list, the current
        /// element and its parameters, and the default gauge (replaced by the element's saved
        /// dashboard, if it has one).
        /// </summary>
        private void InitializeDashboard()
        {
            barBackgroundImagesPatterns.Strings.Clear();
            for (int i = 1; i <= 3; i++)
                barBackgroundImagesPatterns.Strings.Add(Pattern + " " + i.ToString(CultureInfo.CurrentCulture));
            barBackgroundImagesPatterns.ItemIndex = -1;
            SetConfiguration();
            AddDefGaugeControl();
            UpdateGaugeScales();
            UpdateParameters();
            dashboardInitialized = true;
        }

        /// <summary>
        /// Reads the current element and the description of its parameters (names, units, ranges).
        /// When the element changed after the panel was set up, that element's saved dashboard is
        /// loaded. The gauge scales are then fitted to the parameters.
        /// </summary>
        public void SetConfiguration()
        {
            IViewerProvider viewer = (IViewerProvider)m_Shell.Viewer;
            Guid groupOrDevice = viewer.GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
            DevPrmsGroupInfo[] groups;
            // The same choice as for the values: with a current TS group or device, and either
            // source info present or no DS selection, every parameter is read.
            if (viewer.GetCurrentTSGroupOrDevice() != Guid.Empty && (sourceInfo != null || groupOrDevice == Guid.Empty))
                groups = viewer.GetDevPrmsGroupInfoArray(DevPrmsType.All, ImagesSize.Small);
            else
                groups = m_Shell.Viewer.GetDevPrmsGroupInfoArray(groupOrDevice, DevPrmsType.Parameters, ImagesSize.Small);
            curParams.Clear();
            if (groups != null)
            {
                foreach (DevPrmsGroupInfo group in groups)
                {
                    if (group.devPrmInfoArray != null)
                    {
                        foreach (DevPrmInfo parameter in group.devPrmInfoArray)
                            curParams[parameter.name] = parameter;
                    }
                    else if (group as DevPrmInfo is DevPrmInfo single)
                    {
                        curParams[single.name] = single;
                    }
                }
            }
            bool elementChanged = groupOrDevice != currentElementGUID;
            currentElementGUID = groupOrDevice;
            if (elementChanged && dashboardInitialized)
                _OnLoad(this, null);
            UpdateGaugeScales();
        }

        /// <summary>
        /// Shows the current values: of one gauge when given, else of every gauge.
        /// </summary>
        public void Reload(GaugeControl gaugeControl)
        {
            UpdateParameters(gaugeControl);
        }

        /// <summary>
        /// Shows the value of the gauge's parameter on the gauge: round and straight scales get
        /// the value divided by the gauge's divider (their minimum when there is no value), a
        /// digital gauge gets the value as text (or the parameter's current status text, or 0),
        /// a state gauge gets the value as its state index (state 1 without a value).
        /// </summary>
        private void SetGaugeParam(IDictionary<string, object> finalParams, IDictionary<string, DevSwitchPrmStatusInfo> finalStatuses, GaugeControl gaugeControl)
        {
            var gt = gaugeControl.Tag as GaugeTag;
            var g = gaugeControl.Gauges.FirstOrDefault();
            if (gt == null || g == null)
                return;
            object value = null;
            DevSwitchPrmStatusInfo status = null;
            if (!string.IsNullOrEmpty(gt.Parameter))
            {
                finalParams?.TryGetValue(gt.Parameter, out value);
                finalStatuses?.TryGetValue(gt.Parameter, out status);
            }
            bool hasNumber = TryGetNumber(value, out double number);
            var devider = (float)Math.Pow(10, gt.Devider);
            if (g is CircularGauge cGauge)
            {
                var arc = cGauge.Scales.FirstOrDefault();
                if (arc != null)
                    arc.Value = hasNumber ? (float)number / devider : arc.MinValue;
            }
            else if (g is LinearGauge lGauge)
            {
                var linScale = lGauge.Scales.FirstOrDefault();
                if (linScale != null)
                    linScale.Value = hasNumber ? (float)number / devider : linScale.MinValue;
            }
            else if (g is DigitalGauge dGauge)
            {
                if (value != null)
                    dGauge.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                else
                    dGauge.Text = status != null ? status.description : "0";
            }
            else if (g is StateIndicatorGauge sGauge && sGauge.Indicators.Count > 0)
            {
                sGauge.Indicators[0].StateIndex = hasNumber ? (int)number : 1;
            }
        }

        /// <summary>
        /// The viewer's current statuses (its own status type) as the statuses an online record
        /// holds; null stays null.
        /// </summary>
        private static SortedDictionary<string, DevSwitchPrmStatusInfo> AsStatuses<T>(SortedDictionary<string, T> statuses) where T : DevSwitchPrmStatusInfo
        {
            if (statuses == null)
                return null;
            var result = new SortedDictionary<string, DevSwitchPrmStatusInfo>();
            foreach (var pair in statuses)
                result.Add(pair.Key, pair.Value);
            return result;
        }

        /// <summary>
        /// The value as a number: numbers as they are, true/false as 1/0, text when it reads as a
        /// number; anything else (dates, images, no value) is no number.
        /// </summary>
        private static bool TryGetNumber(object value, out double number)
        {
            number = 0;
            switch (value)
            {
                case null:
                case DateTime _:
                    return false;
                case bool b:
                    number = b ? 1 : 0;
                    return true;
                case string s:
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
                        || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                case IConvertible convertible:
                    try
                    {
                        number = convertible.ToDouble(CultureInfo.InvariantCulture);
                        return true;
                    }
                    catch (InvalidCastException)
                    {
                        return false;
                    }
                default:
                    return false;
            }
        }
    }
}
