using ServerProtocol.Universal;

/// <summary>
/// Where a rule's right is set: a holder's right lies on a section of a scheme, the others on the whole scheme.
/// </summary>
internal abstract partial class RightRuleBase
{
    public RightType SourceKind => this is HolderRightItem ? RightType.SchemeFile : RightType.SchemeTable;
}
