using System;
using AutoGRAPHShell.UI.SchemeUserRightsManager;

/// <summary>
/// The scheme's sections by id, under the name the rights panel reads them by.
/// </summary>
internal partial class TreelikeScheme
{
    public IReadOnlyDictionary<Guid, SchemeTreeNode> Sections => NodeLookup;
}
