/*
 * Models a schedule of rules grouped per device. An SCFile holds containers, and each container
 * holds a mixed list of simple rules and batches of simple rules. A batch derives its state, due
 * time and timed flag from its child rules. ResortRules orders a container's rules by due time,
 * while GetBatch and FindRule find which batch or container owns a rule ID. Members marked
 * XmlIgnore are runtime-only, so after XML deserialization Item, LastAddress, Location and Bounds
 * are unset until assigned again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHScheduleControl.UI
{
    public class SCContainer
    {
        [System.Xml.Serialization.XmlIgnore()]
        public ENode Item;

        public Guid ID { get; set; }
        public Guid IDDevice { get; set; }
        public List<SCRuleBase> Rules{ get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        public string LastAddress = null;

        #region Derived Members
        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                // With no device attached, as after deserialization where only IDDevice is
                // restored, Name is an empty string.
                if (this.Item == null)
                    return "";
                return this.Item.Name;
            }
        }
        #endregion Derived Members

        public SCRuleBatch GetBatch(SCRuleSimple rule)
        {
            if (rule == null)
                return null;
            // Finds the first batch here with a child whose ID matches rule's ID. Returns null
            // when the rule is top-level in this container or not present.
            return this.Rules.OfType<SCRuleBatch>().FirstOrDefault(s => s.Rules.Any(d => d.ID == rule.ID));
        }

        [System.Xml.Serialization.XmlIgnore()]
        internal AGInterfaces.Coordinates Location;

        public SCContainer()
        {
            this.ID = Guid.NewGuid();
            this.Rules = new List<SCRuleBase>();
        }

        /// <summary>
        /// fromDevice must be non-null. Its ID is copied into IDDevice so the link survives
        /// serialization while Item is ignored.
        /// </summary>
        public SCContainer( ENode fromDevice)
        {
            this.ID = Guid.NewGuid();
            this.Rules = new List<SCRuleBase>();
            this.Item = fromDevice;
            this.IDDevice = fromDevice.ID;
        }

        public void ResortRules()
        {
            // Puts simple rules before batches, then orders by DueTime; OrderBy is stable and
            // sorts null due times first. Entries that are neither simple rules nor batches are
            // not kept in the new list.
            this.Rules = this.Rules.OfType<SCRuleSimple>().Concat<SCRuleBase>(this.Rules.OfType<SCRuleBatch>()).OrderBy(s => s.DueTime).ToList();
        }

        }

    public class SCFile
    {
        public Guid ID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public TimeSpan UTCOffset { get; set; }
        public List<SCContainer> Containers { get; set; }
    }

    public class SCRuleBase
    {
        public Guid ID { get; set; }

        public SCRuleBase()
        {
            this.ID = Guid.NewGuid();
        }

        [System.Xml.Serialization.XmlIgnore()]
        internal virtual DateTime? DueTime { get { return default(DateTime?); } }

        [System.Xml.Serialization.XmlIgnore()]
        internal System.Drawing.Rectangle Bounds = System.Drawing.Rectangle.Empty;

        [System.Xml.Serialization.XmlIgnore()]
        public virtual bool IsTimedRule { get { return false; } }
    }

    public class RuleFindResult
    {
        public SCContainer container = null;
        public SCRuleBatch batch = null;
        public SCRuleSimple rule = null;
    }

    public static class RuleExtenders
    {
        public static RuleFindResult FindRule(this List<SCContainer> containers, Guid ruleID)
        {
            foreach(SCContainer container in containers)
            {
                // A container's top-level simple rules are checked before its batches, and the
                // first container holding the ID in either place wins.
                SCRuleSimple rule = container.Rules.OfType<SCRuleSimple>().FirstOrDefault(s => s.ID == ruleID);
                if (rule != null)
                    return new RuleFindResult() { container = container, batch = null, rule = rule };
                SCRuleBatch batch = container.Rules.OfType<SCRuleBatch>().FirstOrDefault(s => s.Rules.Any(d => d.ID == ruleID));
                if (batch != null)
                {
                    RuleFindResult res = new RuleFindResult() { container = container, batch = batch };
                    // First cannot throw here because the batch was selected by the same ID
                    // predicate.
                    res.rule = batch.Rules.First(s => s.ID == ruleID);
                    return res;
                }
            }
            return null;
        }
    }

    public class SCRuleBatch : SCRuleBase, ICloneable
    {
        public List<SCRuleSimple> Rules { get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        public RuleState State
        {
            get
            {
                // Priority is Fail, then InProgress, then Unknown, then OK. For example, children
                // OK, InProgress, OK give InProgress. An empty batch reports Unknown.
                if (this.Rules.Any(s => s.State == RuleState.Fail))
                    return RuleState.Fail;
                if (this.Rules.Any(s => s.State == RuleState.InProgress))
                    return RuleState.InProgress;
                if (this.Rules.Any(s => s.State == RuleState.Unknown))
                    return RuleState.Unknown;
                if (this.Rules.Any(s => s.State == RuleState.OK))
                    return RuleState.OK;
                return RuleState.Unknown;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        internal override DateTime? DueTime {
            get 
            {
                if (!this.Rules.Any())
                    return default(DateTime?);
                // Takes the earliest child due time. Since nulls sort first, a null here means
                // some child has none, so it falls back to the latest. That is null only if no
                // child has a due time. For example, {null, 10:00, 12:00} yields 12:00.
                DateTime? val = this.Rules.OrderBy(s => s.DueTime).First().DueTime;
                if (val == null)
                    return this.Rules.OrderBy(s => s.DueTime).Last().DueTime;
                return val;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override bool IsTimedRule
        {
            get
            {
                return Rules.Any(s => s.IsTimedRule == true);
            }
        }

    #region ICloneable Members

        public object Clone()
        {
            // The copy keeps the same ID and clones each child, so it can be matched to the
            // original by ID.
            SCRuleBatch res = new SCRuleBatch() { ID = this.ID };

            res.Rules = this.Rules.Select<SCRuleSimple, SCRuleSimple>(s => s.Clone() as SCRuleSimple).ToList();

            return res;

        }

    #endregion ICloneable Members
    }
}
