/*
 * Holds the identity shared by every right entry: the component, the kind of source, the owner id,
 * and the section with its id. These are fixed at construction, and only the IsGranted flag stays
 * mutable.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

/// <summary>
/// Запись о праве компонента
/// </summary>
internal class RightsEntryBase
{
    public TreeUgoObjectAdvBase TreeObject { get; }
    public RightSourceType SourceType { get; }
    public Guid OwnerId { get; }
    public SectionType Section { get; }
    public Guid SectionId { get; }
    public bool IsGranted { get; set; }

    public RightsEntryBase(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid ownerId, SectionType section, Guid sectionId)
    {
        TreeObject = treeObject;
        SourceType = sourceType;
        OwnerId = ownerId;
        Section = section;
        SectionId = sectionId;
    }

    public override string ToString()
    {
        string format = StringResolver.Decode("", 58179);
        // TreeObject may be null here; in that case a decoded fallback text stands in for the
        // name.
        string name = TreeObject?.ToString() ?? StringResolver.Decode("", 60615);
        return string.Format(format, name, SourceType);
    }
}
