// Stand-in for FastReport (reporting engine): horizontal text alignment.
namespace FastReport
{
    public enum HorzAlign { Left, Center, Right, Justify }
}
