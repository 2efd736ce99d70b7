using System.Drawing;

namespace AGInterfaces
{
    /// <summary>A group of circles drawn along a trip in one colour.</summary>
    public class Circles
    {
        public Color color;
        public Circle[] circles;
    }
}
