/// <summary>
/// Copies a list node's GUID and path into its own fields when constructed.
/// </summary>
internal sealed class ElementKey
{
    public System.Guid guid;
    public string path;

    public ElementKey(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode listNode)
    {
        this.guid = listNode.GUID;
        this.path = listNode.path;
    }
}
