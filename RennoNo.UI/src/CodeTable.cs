/// <summary>
/// The decoding trees of a Huffman block: literals/lengths (Literals) and distances (Distances).
/// </summary>
internal sealed class CodeTable
{
    public HuffmanTable Literals;

    public HuffmanTable Distances;
}
