// Stand-in for FastReport (reporting engine): vertical text alignment.
namespace FastReport
{
    public enum VertAlign { Top, Center, Bottom }
}
