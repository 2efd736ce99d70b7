namespace AGInterfaces
{
    /// <summary>
    /// How the cursor (the device's current position) is coloured; handed to the device data
    /// handler when it prepares a calculation.
    /// </summary>
    [System.Serializable]
    public class ColoringSettings
    {
        /// <summary>What the colour is taken from.</summary>
        public ColorDefinedBy definedBy;

        /// <summary>The parameter the colour depends on (by statuses or by values).</summary>
        public string parameter;

        /// <summary>The colour (ARGB) used where no condition or value gives one.</summary>
        public int defaultColor = System.Drawing.Color.Blue.ToArgb();

        /// <summary>Colours given by conditions on parameters (null: none).</summary>
        public ColorConditionProps[] fewColors;

        /// <summary>Colours given to distinct values of the parameter (null: none).</summary>
        public ColorProps[] oneColors;
    }
}
