/// <summary>
/// One symbol's Huffman code for the inflater: Value is the code length (0 when the symbol is unused), Code the code.
/// </summary>
internal struct CodeEntry
{
	public int Code;

	public int Value;
}
