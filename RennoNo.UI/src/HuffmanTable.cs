/// <summary>
/// A node of a Huffman decoding tree: a leaf (IsLeaf) holds its Symbol; an inner node leads on a 0 bit to Zero and
/// on a 1 bit to One.
/// </summary>
internal sealed class HuffmanTable
{
    public bool IsLeaf;

    public int Symbol;

    public HuffmanTable Zero;

    public HuffmanTable One;
}
