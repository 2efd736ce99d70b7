/*
 * Defines a schedule rule with an optional start and end time, and a base form for dialogs that
 * edit such rules. SCRuleSimple keeps SD, ED, RuleType and IDGF as XML-serialized values.
 * Runtime-only fields hold the attached node, the dates last passed to SetLocalDates (FSD, FED)
 * and the comparison results that SetLocalDates derives from them; ClearState resets them.
 * IsInRange checks whether a rule with a matching IDGF overlaps a UTC time segment, giving
 * single-date rules a window of DefaultDuration on each side. RuleEditBase keeps a node lookup and
 * the valid date bounds, and gives default start and end times limited by those bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AGInterfaces;
using ST = AGInterfaces.Text;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// A simple schedule rule. The schedule rule has a SD as start time and a ED as end time.
    /// </summary>
    public class SCRuleSimple : SCRuleBase, ICloneable
    {
        #region Fields
        DateTime? fStart = null;
        DateTime? fEnd = null;
        SCRuleType fType;
        Guid fIDGF = Guid.Empty;

        /// <summary>
        /// Node the rule belongs to; Name falls back to the rule ID while this is null.
        /// </summary>
        [XmlIgnore]
        public ENode Item = null;
        [XmlIgnore]
        public RuleState State;
        [XmlIgnore]
        public DateTime? FSD = null;
        [XmlIgnore]
        public DateTime? FED = null;
        [XmlIgnore]
        internal DateState StartState;
        [XmlIgnore]
        internal DateState EndState;
        #endregion

        #region Properties
        public DateTime? SD
        {
            get { return fStart; }
            set { fStart = value; }
        }
        public DateTime? ED
        {
            get { return fEnd; }
            set { fEnd = value; }
        }
        public SCRuleType RuleType
        {
            get { return fType; }
            set { fType = value; }
        }
        public Guid IDGF
        {
            get { return fIDGF; }
            set { fIDGF = value; }
        }
        [XmlIgnore]
        public string Name
        {
            get 
            {
                if (Item == null)
                    return ID.ToString();
                else
                    return Item.Name;
            }
        }

        [XmlIgnore]
        public int ShowType
        {
            get { return (int)RuleType; }
        }
        [XmlIgnore]
        public bool ShowClockStart
        {
            get { return SD.HasValue; }
        }
        [XmlIgnore]
        public bool ShowClockEnd
        {
            get { return ED.HasValue; }
        }
        #endregion

        #region Internal properties
        [XmlIgnore]
        internal DateTime? UtcStartDate
        {
            // SD converted with ToUniversalTime, with null kept as null; IsInRange compares this
            // against segment bounds given in UTC.
            get { return SD == null ? (DateTime?)null : ((DateTime)SD).ToUniversalTime(); }
        }
        [XmlIgnore]
        internal DateTime? UtcEndDate
        {
            get { return ED == null ? (DateTime?)null : ((DateTime)ED).ToUniversalTime(); }
        }
        /// <summary>
        /// Gets the due time: the start date if set, otherwise the end date.
        /// </summary>
        [XmlIgnore]
        internal override DateTime? DueTime
        {
            get { return SD ?? ED; } 
        }

        [XmlIgnore]
        public override bool IsTimedRule
        {
            get
            {
                // True when at least one of SD or ED is set.
                return !(SD == null && ED == null);
            }
        }
        #endregion

        #region Methods

        #region Internal methods
        /// <summary>
        /// Compares the given dates with the rule's SD and ED and stores the outcome in StartState,
        /// EndState and State. If SD is null, FSD &lt; SD is false, so a non-null FSD yields After.
        /// For example, SD 10:00 and Start converting to 09:30 local gives Before.
        /// </summary>
        internal void SetLocalDates(DateTime? Start, DateTime? End, DateTime DaySegmentBegin)
        {
            FSD = Start == null ? (DateTime?)null : ((DateTime)Start).ToLocalTime();
            FED = End == null ? (DateTime?)null : ((DateTime)End).ToLocalTime();

            if (FSD == null)
                StartState = DateState.NotApplicable;
            else if (FSD < SD)
                StartState = DateState.Before;
            else
                StartState = DateState.After;

            // An ED later than DaySegmentBegin makes the end NotApplicable without looking at FED.
            // A null ED makes this comparison false, so the FED tests decide.
            if (ED > DaySegmentBegin)
                EndState = DateState.NotApplicable;
            else if (FED == null)
                EndState = DateState.NotApplicable;
            else if (FED < ED)
                EndState = DateState.Before;
            else
                EndState = DateState.After;

            // The end is tested first, so a NotApplicable end gives NotApplicable even when the
            // start is NotApplicable too. A NotApplicable start with a usable end gives Changed.
            if (EndState == DateState.NotApplicable)
                State = RuleState.NotApplicable;
            else if (StartState == DateState.NotApplicable)
                State = RuleState.Changed;
            else
                State = RuleState.NotChanged;
        }

        /// <summary>
        /// Only State, FSD and FED are reset; StartState and EndState keep their last values.
        /// </summary>
        public void ClearState()
        {
            State = RuleState.Unknown;
            FSD = FED = null;
        }

        /// <summary>
        /// Half-width of the window placed around a rule that has only one date; IsInRange uses it.
        /// </summary>
        internal TimeSpan DefaultDuration = TimeSpan.FromHours(2);
        /// <summary>
        /// Returns false for any rule whose IDGF differs from ID, whatever its dates. Segment
        /// bounds are expected in UTC.
        /// </summary>
        internal bool IsInRange(Guid ID, DateTime SegBeginUTC, DateTime SegEndUTC)
        {
            #region Sanity check

            if (IDGF != ID)
                return false;

            #endregion

            // Both dates set: the tests accept a start or end inside the segment, or a rule
            // spanning it. The last two tests reject a rule starting after the segment ends
            // or ending before it begins.
            if (UtcStartDate != null && UtcEndDate != null)
            {
                if (SegBeginUTC <= UtcStartDate && UtcStartDate <= SegEndUTC)
                    return true;
                if (SegBeginUTC <= UtcEndDate && UtcEndDate <= SegEndUTC)
                    return true;
                if (UtcStartDate <= SegBeginUTC && SegEndUTC <= UtcEndDate)
                    return true;
                if (SegEndUTC < UtcStartDate)
                    return false;
                if (UtcEndDate < SegBeginUTC)
                    return false;
                return false;
            }
            else if (UtcStartDate != null && UtcEndDate == null)
            {
                if (SegBeginUTC <= UtcStartDate && UtcStartDate <= SegEndUTC)
                    return true;

                // Window around a start-only rule: with start 10:00 UTC the window is 08:00–12:00.
                // A segment 11:00–14:00 matches because its begin lies in the window, while
                // 13:00–15:00 does not match.
                DateTime from = UtcStartDate.Value.Subtract(DefaultDuration);
                DateTime to = UtcStartDate.Value.Add(DefaultDuration);
                if (from <= SegBeginUTC && SegBeginUTC <= to)
                    return true;
                if (from <= SegEndUTC && SegEndUTC <= to)
                    return true;
                return false;
            }
            else if (UtcStartDate == null && UtcEndDate != null)
            {
                if (SegBeginUTC <= UtcEndDate && UtcEndDate <= SegEndUTC)
                    return true;

                // Same window test as for a start-only rule, centered on the end date.
                DateTime from = UtcEndDate.Value.Subtract(DefaultDuration);
                DateTime to = UtcEndDate.Value.Add(DefaultDuration);
                if (from <= SegBeginUTC && SegBeginUTC <= to)
                    return true;
                if (from <= SegEndUTC && SegEndUTC <= to)
                    return true;
                return false;
            }
            // A rule with neither date set counts as in range for every segment with a matching
            // IDGF.
            return true;
        }


        #endregion

        #region ICloneable implementation
        /// <summary>
        /// Copies the serialized values, FSD, FED and Item. State, StartState and EndState are not
        /// copied and keep their default values in the clone.
        /// </summary>
        public object Clone()
        {
            return new SCRuleSimple()
            {
                ID = this.ID,
                ED = this.ED,
                SD = this.SD,
                FSD = this.FSD,
                FED = this.FED,
                IDGF = this.IDGF,
                RuleType = this.RuleType,
                Item = this.Item
            };
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Rule edit dialog base class.
    /// </summary>
    public class RuleEditBase : Form
    {
#region Fields
        /// <summary>
        /// Nodes by their id.
        /// </summary>
        internal Dictionary<Guid, ENode> NodesById;
        /// <summary>
        /// First valid date.
        /// </summary>
        internal DateTime MinDate;
        /// <summary>
        /// Last valid date.
        /// </summary>
        internal DateTime MaxDate;
#endregion

#region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public RuleEditBase()
        {
            // Creates the components container and sets the dialog title.
            InitializeComponent();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Gets the default start date/time. If today lies within the valid dates, the current time is returned,
        /// otherwise the nearest bound of the valid dates.
        /// </summary>
        /// <returns>Default start date</returns>
        protected DateTime GetDefaultSD()
        {
            // The lower bound is checked on the date part and the upper bound on the full time. If
            // MinDate is today at 15:00 and the time is now 10:00, the current time is returned
            // even though it is before MinDate.
            var now = DateTime.Now;
            var dt = now.Date;
            if (dt < MinDate.Date)
                return MinDate;
            else if (now > MaxDate)
                return MaxDate;
            else
                return now;
        }
        /// <summary>
        /// Gets the default end date/time. If today lies within the valid dates, the current time plus one hour
        /// is returned, otherwise the nearest bound of the valid dates.
        /// </summary>
        /// <returns>Default end date</returns>
        protected DateTime GetDefaultED()
        {
            // now plus one hour is not limited again, so less than an hour before MaxDate the
            // result can be later than MaxDate.
            var now = DateTime.Now;
            var dt = now.Date;
            if (dt < MinDate.Date)
                return MinDate;
            else if (now > MaxDate)
                return MaxDate;
            else
                return now.AddHours (1);
        }
        #endregion

        #region Control Management

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets font-based scaling and takes the window title from the shared text resources.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = ST.tstrEditRule;
        }
#endregion

    }
}
