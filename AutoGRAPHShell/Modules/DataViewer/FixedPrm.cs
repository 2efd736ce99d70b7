using System;

namespace AGInterfaces
{
    /// <summary>A band of a grid fixed to one side, kept in the settings by the parameter or group it shows (the band's tag).</summary>
    [Serializable]
    public class FixedPrm
    {
        public string PrmOrGroupName { get; set; }
        public AGFixedStyle FixedStyle { get; set; }

        /// <summary>The band's caption the trips grid keeps it by: the same name.</summary>
        public string FixedColumnName => PrmOrGroupName;

        public FixedPrm()
        {
        }

        public FixedPrm(string prmOrGroupName, AGFixedStyle fixedStyle)
        {
            PrmOrGroupName = prmOrGroupName;
            FixedStyle = fixedStyle;
        }
    }
}
