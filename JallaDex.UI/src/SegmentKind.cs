/// <summary>The state of one part of a file transfer.</summary>
internal enum SegmentKind
{
    Waiting,
    Downloading,
    Completed,
    Cancelled,
    Error
}
