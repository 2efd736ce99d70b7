using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// The wrapper's own names (WrappedScheme, Right, EnumerateRights) are the rights-table cell's members.
/// </summary>
internal partial class RightItemWrapper
{
    TreeUgoObjectAdvBase IRightItem.TreeObject => WrappedScheme;

    RightType IRightItem.RightType => Right;

    IEnumerable<RightTreeItem> IRightItem.GetRights() => EnumerateRights();

    bool IRightItem.TryApply() => _item.TryApply();

    RightType IRightItem.SourceKind => _item.SourceKind;
}
