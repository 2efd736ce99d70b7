// Stand-in for FastReport (reporting engine): page units (a report measures in screen pixels at 96 dpi).
namespace FastReport.Utils
{
    public static class Units
    {
        public const float Millimeters = 3.7795f;
        public const float Centimeters = 37.795f;
    }
}
