namespace AGInterfaces
{
    /// <summary>A circle drawn along a trip (its centre and radius in metres).</summary>
    public class Circle
    {
        public Coordinates centr;
        public double radius;
    }
}
