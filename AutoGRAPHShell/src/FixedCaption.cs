/// <summary>
/// Caption that always returns the text it was created with.
/// </summary>
internal class FixedCaption : AutoGRAPHShell.MultiCaption
{
    private readonly string defaultCaption;

    /// <summary>
    /// Caption passed to the constructor.
    /// </summary>
    public override string DefaultCaption
    {
        get
        {
            return defaultCaption;
        }
    }

    public FixedCaption(string caption)
    {
        defaultCaption = caption;
    }
}
