/*
 * Plain mutable struct of handles, flags and lengths plus a GridPoint parent, with no logic.
 */
using System;

internal struct FileRecord
{
    public IntPtr Handle;
    public uint Flags;
    public IntPtr Offset;
    public IntPtr Length;
    public uint Kind;
    public GridPoint Parent;
}
