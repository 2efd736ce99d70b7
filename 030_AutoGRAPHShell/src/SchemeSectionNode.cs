/*
 * Represents one section of a scheme tree, keeping the section's Id, type, name and parent Id as
 * read when built, plus its own rights. SchemeRoot or a parent node links it through AddChild,
 * which sets Parent. HasAssignedRights reports rights on this node or below it, and
 * EnumerateInheritedRights walks Parent links to gather rights from the section ancestors down to
 * this node.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

class SchemeSectionNode : ITreelikeSchemeSection, ITreelikeScheme
{
    public Guid SchemeId        { get; private set; }

    public Guid Id              { get; private set; }
    public SectionType SectionType    { get; private set; }

    public string Name          { get; private set; }
    public Guid ParentId        { get; private set; }
    /// <summary>
    /// Set only when the node is linked and null until then, in which case inherited-rights
    /// enumeration yields only this node's rights.
    /// </summary>
    public ITreelikeScheme Parent    { get; internal set; }
    
    public ReadOnlyCollection<SchemeSectionNode> Children { get => children.AsReadOnly(); }
    private List<SchemeSectionNode> children { get; set; } = new List<SchemeSectionNode>();

    public UserRightList Rights 
    {
        get => rights;
        set => rights = value;
    }
    private UserRightList rights { get; set; } = new UserRightList();

    public RightAssignedState HasAssignedRights
    {
        get
        {
            RightAssignedState rightsAssignedState = 0;

            if (Rights.Any())
                rightsAssignedState |= RightAssignedState.Assigned;

            // Recurses into children: a node whose grandchild holds rights gets AssignedChild,
            // because its child's value is nonzero.
            if (Children.Any(x => x.HasAssignedRights != 0))
                rightsAssignedState |= RightAssignedState.AssignedChild;

            return rightsAssignedState;
        }
    }

    //---

    public SchemeSectionNode(Guid schemeId, SchemeSection structure)
    {
        SchemeId    = schemeId;

        Id          = structure.Id;
        SectionType = structure.SectionType;

        Name        = structure.Name;
        ParentId    = structure.ParentId;
    }
    /// <summary>
    /// Copies the Id, type, name and parent Id, so the new node can be relinked into another tree.
    /// </summary>
    public SchemeSectionNode(Guid schemeId, SchemeSectionNode node)
    {
        SchemeId    = schemeId;

        Id          = node.Id;
        SectionType = node.SectionType;

        Name        = node.Name;
        ParentId    = node.ParentId;
    }

    //---

    internal void AddChild(SchemeSectionNode node)
    {
        node.Parent = this;
        children.Add(node);
    }

    //---

    public IEnumerable<UserRight> EnumerateInheritedRights()
    {
        // Ancestors come first: for sections A > B > C, C yields A's rights, then B's, then its
        // own. Recursion stops at the root, whose rights are left out because it is not a
        // SchemeSectionNode.
        if (Parent is SchemeSectionNode node)
            foreach (var item in node.EnumerateInheritedRights())
                yield return item;

        foreach (var item in Rights)
            yield return item;
    }

    public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced state)
    {
        SchemeItemRightsHolderImplements.SetRight(Rights, rightType, state);

        return this;
    }

    public ITreelikeScheme Allow(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Allow);
    }

    public ITreelikeScheme Forbid(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Forbid);
    }

    public ITreelikeScheme Inherit(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Inherit);
    }
}
