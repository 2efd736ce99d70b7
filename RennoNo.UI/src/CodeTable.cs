/// <summary>
/// The decoding trees of a Huffman block: literals/lengths (cvm) and distances (cvn).
/// </summary>
internal sealed class CodeTable
{
    public HuffmanTable cvm;

    public HuffmanTable cvn;
}
