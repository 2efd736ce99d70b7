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
}
