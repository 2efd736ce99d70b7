/// <summary>
/// A node of a Huffman decoding tree: a leaf (ds) holds its symbol (dt); an inner node leads on a 0 bit to du and on a
/// 1 bit to dv.
/// </summary>
internal sealed class o
{
	public bool ds;

	public int dt;

	public o du;

	public o dv;
}
