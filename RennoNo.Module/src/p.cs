/// <summary>
/// The decoding trees of a Huffman block: literals/lengths (dw) and distances (dx).
/// </summary>
internal sealed class p
{
	public o dw;

	public o dx;
}
