using AGInterfaces;

/// <summary>
/// Holds a sharer together with two integer counters that callers set after construction.
/// </summary>
internal class SharerTag
{
	public readonly SharerInfo Sharer;
	public int FirstValue;
	public int SecondValue;

	public SharerTag(SharerInfo sharer)
	{
		Sharer = sharer;
	}

	/// <summary>The sharer's row of the trips' sharer texts (its index among the sharers), set where its column is made.</summary>
	public int creationIndex;

	// The same sharer, its row and its two colours, under the names the trips panel reads them by.
	public SharerInfo SharerInfo => Sharer;
	public SharerInfo Source => Sharer;
	public SharerTag Info => this;
	public SharerTag Trip => this;
	public SharerTag PrmInfo => this;
	public int TextArgb { get { return FirstValue; } set { FirstValue = value; } }
	public int TextColor => FirstValue;
	public int NormalColor => FirstValue;
	public int HighlightArgb { get { return SecondValue; } set { SecondValue = value; } }
	public int SelectedTextColor => SecondValue;
	public int SelectedColor => SecondValue;
}
