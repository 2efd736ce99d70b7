/// <summary>
/// A node of a Huffman decoding tree: a leaf (cvi) holds its symbol (cvj); an inner node leads on a 0 bit to cvk and
/// on a 1 bit to cvl.
/// </summary>
internal sealed class HuffmanTable
{
    public bool cvi;

    public int cvj;

    public HuffmanTable cvk;

    public HuffmanTable cvl;
}
