/*
 * Holds one rule's notification settings and a per-rule status descriptor. RuleAction stores each
 * channel as an on/off flag plus a free-text recipient string. ValidateActions turns those strings
 * into arrays of accepted recipients and a per-channel validity flag, using HelperValidate for
 * every channel except Skype. The derived arrays and flags are excluded from MessagePack
 * serialization, so a deserialized instance has them unset until ValidateActions runs again.
 * RuleContainerSwitchStatus is a separate immutable value set once through its constructor.
 */
using System;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using MsgPack.Serialization;

namespace AutoGRAPHMonitor
{
    public partial class RuleAction
    {
        /// <summary>
        /// Separators for recipient lists, so "a;b, c" yields three entries. Characters not listed
        /// here, such as tabs, stay inside entries until the Trim in HelperValidate.
        /// </summary>
        public static readonly char[] SPLITTER = { ',', ' ', ';' };

        private int _v_ad_action;
        private int? _v_appid;
        private string _v_ad_name;
        private bool _v_is_ad;
        private DateTime _ignorePeriod;
        private string _messageTemplate;
        private string _subjectTemplate;

        public bool IsJournal { get; set; }

        [Obsolete] public bool IsPopup { get; set; }

        public bool IsPush { get; set; }

        public int PopupSeverity { get; set; }

        public bool IsMail { get; set; }
        public string Mail { get; set; }

        public bool IsICQ { get; set; }
        public string ICQ { get; set; }

        public bool IsJabber { get; set; }
        public string Jabber { get; set; }

        public bool IsSMS { get; set; }
        public string SMS { get; set; }

        public bool IsTelegram { get; set; }
        public string Telegram { get; set; }

        [Obsolete] public bool IsSkype { get; set; }
        [Obsolete] public string Skype { get; set; }

        [Obsolete] public bool IsFacebook { get; set; }
        [Obsolete] public string Facebook { get; set; }

        public bool IsViber { get; set; }
        public string Viber { get; set; }

        public bool IsViberBot { get; set; }
        public string ViberBot { get; set; }

        public bool IsWhatsapp { get; set; }
        public string Whatsapp { get; set; }

        [Obsolete] public bool IsLINE { get; set; }
        [Obsolete] public string LINE { get; set; }

        public bool IsFile { get; set; }
        public int FileAction { get; set; }
        public string FileName { get; set; }

        public bool IsWS { get; set; }
        public string WSUrl { get; set; }
        public int WSDataType { get; set; }
        public int WSMethod { get; set; }

        public bool IsPlaySound { get; set; }
        public string PlaySoundValue { get; set; }

        public bool IsLinkedToRule { get; set; }
        public Guid LinkToRule { get; set; }
        public int LinkRuleToState { get; set; }

        public int
            AppDataAction
        {
            get { return _v_ad_action; }
            set { _v_ad_action = value; }
        }

        public int?
            AppID
        {
            get { return _v_appid; }
            set { _v_appid = value; }
        }

        public string
            AppDataName
        {
            get { return _v_ad_name; }
            set { _v_ad_name = value; }
        }

        public bool IsAppData
        {
            get { return _v_is_ad; }
            set { _v_is_ad = value; }
        }
        
        public DateTime IgnorePeriod
        {
            get => _ignorePeriod;
            set => _ignorePeriod = value;
        }
        public string MessageTemplate
        {
            get { return _messageTemplate; }
            set { _messageTemplate = value; }
        }
        public string SubjectTemplate
        {
            get { return _subjectTemplate; }
            set { _subjectTemplate = value; }
        }

        /// <summary>
        /// Recipient arrays built by ValidateActions from the matching string properties. They are
        /// not serialized, so they must be rebuilt after loading.
        /// </summary>
        [MessagePackIgnore]
        public string[] Mails;

        [MessagePackIgnore]
        public string[] Jabbers;

        [MessagePackIgnore]
        public string[] SMSs;

        [MessagePackIgnore]
        public string[] ICQs;

        [MessagePackIgnore]
        public string[] Telegrams;

        [MessagePackIgnore]
        public string[] Skypes;

        [MessagePackIgnore]
        public string[] Vibers;

        [MessagePackIgnore]
        public string[] ViberBots;

        [MessagePackIgnore]
        public string[] Whatsapps;

        /// <summary>
        /// Each flag is true only when the matching array has at least one entry. An empty, null or
        /// fully rejected input leaves it false.
        /// </summary>
        [MessagePackIgnore]
        public bool IsValidMail;

        [MessagePackIgnore]
        public bool IsValidJabber;

        [MessagePackIgnore]
        public bool IsValidSMS;

        [MessagePackIgnore]
        public bool IsValidICQ;

        [MessagePackIgnore]
        public bool IsValidTelegram;

        [MessagePackIgnore]
        public bool IsValidSkype;

        [MessagePackIgnore]
        public bool IsValidViber;

        [MessagePackIgnore]
        public bool IsValidViberBot;

        [MessagePackIgnore]
        public bool IsValidWhatsapp;

        /// <summary>
        /// Set to true as the last step of ValidateActions, after every array and flag above has
        /// been assigned.
        /// </summary>
        public bool
            ActionValidated;

        /// <summary>
        /// Runs the same split-and-filter pass over each channel string and stores the array and
        /// flag pair. Calling it again replaces earlier results, so edits to the string properties
        /// only show in the arrays after another call.
        /// </summary>
        public void ValidateActions()
        {
            var result = HelperValidate(Mail, s => s.IsValidEmail());
            Mails = result.Item1;
            IsValidMail = result.Item2;

            result = HelperValidate(Jabber, s => s.IsValidJabber());
            Jabbers = result.Item1;
            IsValidJabber = result.Item2;

            result = HelperValidate(SMS, s => s.IsValidPhone());
            SMSs = result.Item1;
            IsValidSMS = result.Item2;

            result = HelperValidate(ICQ, s => s.IsValidICQ());
            ICQs = result.Item1;
            IsValidICQ = result.Item2;

            result = HelperValidate(Telegram, s => s.IsValidTelegram());
            Telegrams = result.Item1;
            IsValidTelegram = result.Item2;

            // Whatsapp and Viber reuse the phone check used for SMS, while ViberBot has its own
            // validator.
            result = HelperValidate(Whatsapp, s => s.IsValidPhone());
            Whatsapps = result.Item1;
            IsValidWhatsapp = result.Item2;

            result = HelperValidate(Viber, s => s.IsValidPhone());
            Vibers = result.Item1;
            IsValidViber = result.Item2;

            result = HelperValidate(ViberBot, s => s.IsValidViberBot());
            ViberBots = result.Item1;
            IsValidViberBot = result.Item2;

            // Skype is not parsed from its property: the array is always empty and IsValidSkype
            // always false. Facebook and LINE get no derived fields at all.
            result = new ValueTuple<string[], bool>(new string[0], false);
            Skypes = result.Item1;
            IsValidSkype = result.Item2;
            ActionValidated = true;
        }

        private ValueTuple<string[], bool> HelperValidate(string s, Func<string, bool> isValid)
        {
            // A null input is treated as empty, so Split runs safely and the method returns an
            // empty array and false.
            if (s == null)
                s = "";
            // RemoveEmptyEntries drops the gaps from repeated separators such as ",,". An entry is
            // kept if it passes IsValidParameterReplacement, even when it fails the channel's own
            // check. Duplicates are not removed, and the input order is kept.
            var array = (from j in
                             s.Split(SPLITTER, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim())
                         where j.IsValidParameterReplacement() || isValid(j)
                         select j).ToArray();
            // Any() on the materialized array gives the validity flag, so the flag never disagrees
            // with the array.
            return new ValueTuple<string[], bool>(array, array.Any());
        }

        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>
    /// An immutable descriptor combining an index, caption, colour, comparison operator and
    /// threshold value. All fields are readonly and can only be set through the constructor.
    /// </summary>
    public sealed class RuleContainerSwitchStatus
    {
        public readonly int Index;
        public readonly Operator Operation;
        public readonly string Caption;
        public readonly int Color;
        public readonly double Value;

        /// <summary>
        /// The parameter order differs from the field order: caption and color come before
        /// operation and value. Callers passing positional arguments must follow this signature.
        /// </summary>
        public RuleContainerSwitchStatus(int index, string caption, int color, Operator operation, double value)
        {
            Index = index;
            Operation = operation;
            Value = value;
            Caption = caption;
            Color = color;
        }
    }
}
