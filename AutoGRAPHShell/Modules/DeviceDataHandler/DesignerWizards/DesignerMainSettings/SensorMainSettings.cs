using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Settings of a sensor's first page: how long a state must hold to be fixed, and how the on state and (when
    /// enabled) the off state are shown: description, image and colour.
    /// </summary>
    [Serializable]
    public class SensorMainSettings : BasicMainSettings
    {
        public int FixationTime { get; set; }

        public StoreMultiCaption Description { get; set; }

        public string DescriptionCaption { get; set; }

        public string Image { get; set; }

        public int Color { get; set; }

        public bool EnableOffStatus { get; set; }

        public StoreMultiCaption OffDescription { get; set; }

        public string OffDescriptionCaption { get; set; }

        public string OffImage { get; set; }

        public int OffColor { get; set; }
    }
}
