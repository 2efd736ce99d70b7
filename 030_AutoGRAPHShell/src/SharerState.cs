/*
 * Holds a fixed SharerInfo reference together with its mutable display and sort positions.
 */
using AGInterfaces;

internal class SharerState
{
    public readonly SharerInfo Sharer;
    public int DisplayIndex;
    public int SortIndex;

    public SharerState(SharerInfo sharer)
    {
        Sharer = sharer;
    }
}
