/// <summary>
/// Pairs a code with a value; the inflater stores a code length in Value before calling
/// AssignCodes.
/// </summary>
internal struct CodeEntry
{
    public int Code;

    public int Value;
}
