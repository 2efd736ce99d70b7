using System;

namespace AGInterfaces
{
    /// <summary>
    /// One working unit of an implement (a section of a seeder, a sprayer boom, ...): its width and its
    /// offset from the implement's centre line, in metres, and the sensor that tells when it works.
    /// The Left/Right widths are the unit's edges at the scale the area calculation draws at, with
    /// their squares kept beside them. The shell's units sheet shows a unit as a shape: its ID, area
    /// sensitivity and slope (in per cent), title, outline colour (ARGB, as the colour editor stores it)
    /// and whether it counts in the area.
    /// </summary>
    [Serializable]
    public class Unit
    {
        public string Name { get; set; }

        public double Width { get; set; }

        public double Offset { get; set; }

        public string Sensor { get; set; }

        public double LeftWidth { get; set; }

        public double LeftWidth2 { get; set; }

        public double RightWidth { get; set; }

        public double RightWidth2 { get; set; }

        public string ID { get; set; }

        public double AreaSensitivity { get; set; }

        public double AreaSlope { get; set; }

        public string Title { get; set; }

        public int OutlineColour { get; set; }

        public bool Area { get; set; }
    }
}
