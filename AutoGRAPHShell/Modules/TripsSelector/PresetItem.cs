using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    /// <summary>A saved set of the selector's columns, known by its guid and shown under its caption.</summary>
    [Serializable]
    public class PresetItem
    {
        public Guid PresetGuid;
        public StoreMultiCaption Description;

        public string caption => Description?.IndividualCaption;

        /// <summary>The preset's guid, as the stages grid asks for it.</summary>
        public Guid PresetId => PresetGuid;

        /// <summary>The bands (with their columns) the preset lays out.</summary>
        public System.Collections.Generic.List<AGFixedBandInfo> BandsList = new System.Collections.Generic.List<AGFixedBandInfo>();

        /// <summary>The preset's guid under the name the trips panel finds it by.</summary>
        public Guid guidIdentifier
        {
            get { return PresetGuid; }
            set { PresetGuid = value; }
        }
    }
}
