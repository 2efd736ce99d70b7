/// <summary>
/// Bundles a label, a text and an index into one struct that is copied on assignment; the
/// constructor sets all three fields.
/// </summary>
internal struct ItemRecord
{
	public string Label;
	public string Text;
	public int Index;

	public ItemRecord(string szLabel, string szText, int nIndex)
	{
		Label = szLabel;
		Text = szText;
		Index = nIndex;
	}
}
