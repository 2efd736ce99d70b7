// Stand-in for FastReport (reporting engine): the shape of a path gradient.
namespace FastReport
{
    public enum PathGradientStyle { Elliptic, Rectangular }
}
