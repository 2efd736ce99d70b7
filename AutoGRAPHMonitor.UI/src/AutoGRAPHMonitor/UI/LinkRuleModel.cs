/*
 * Holds one link rule's settings as plain get/set properties over private fields, and builds a
 * display label from three of them on each read.
 */
using System;

namespace AutoGRAPHMonitor.UI
{
    public class LinkRuleModel
    {
        /// <summary>
        /// Until assigned, the ID stays Guid.Empty, Serial stays 0 and the strings stay null;
        /// nothing here checks or fills them.
        /// </summary>
        private Guid _Id;
        private bool _IsGroup;
        private string _DeviceName;
        private string _DeviceGroup;
        private string _VehicleRegNumber;
        private int _Serial;
        private string _Parameter;
        private string _ParameterType;

        public Guid ID
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        public bool IsGroup
        {
            get { return this._IsGroup; }
            set { this._IsGroup = value; }
        }

        public string DeviceName
        {
            get { return this._DeviceName; }
            set { this._DeviceName = value; }
        }

        public string DeviceGroup
        {
            get { return this._DeviceGroup; }
            set { this._DeviceGroup = value; }
        }

        public string VehicleRegNumber
        {
            get { return this._VehicleRegNumber; }
            set { this._VehicleRegNumber = value; }
        }

        public int Serial
        {
            get { return this._Serial; }
            set { this._Serial = value; }
        }

        public string Parameter
        {
            get { return this._Parameter; }
            set { this._Parameter = value; }
        }

        public string ParameterType
        {
            get { return this._ParameterType; }
            set { this._ParameterType = value; }
        }

        /// <summary>
        /// Not stored: the label changes as soon as DeviceName, Parameter or ParameterType changes.
        /// </summary>
        public string FullName
        {
            get
            {
                // Joins the three properties with three separator strings fetched from
                // StringResourceCache by numeric key; C# concatenation treats a null property as
                // empty, so an unset rule still yields a label instead of throwing.
                return this.DeviceName + global::StringResourceCache.Lookup(4897) + Parameter + global::StringResourceCache.Lookup(4925) + ParameterType + global::StringResourceCache.Lookup(4926);
            }
        }
    }
}
