/// <summary>
/// One symbol's Huffman code for the inflater: dr is the code length (0 when the symbol is unused), dq the code.
/// </summary>
internal struct n
{
	public int dq;

	public int dr;
}
