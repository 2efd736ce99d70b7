/*
 * Represents one scheme section as a tree node that carries its own user rights list. AddChild
 * links nodes in both directions, so GetEffectiveRights reads upward through Parent and
 * HasAssignedRights gathers flags downward through Children. Allow, Forbid and Inherit all go
 * through SetRight and return the node, so calls can be chained.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Collections.ObjectModel;
using AutoGRAPHShell.UI.SchemeUserRightsManager;

internal class SchemeTreeNode : ITreelikeSection, ITreelikeScheme
{
    private readonly List<SchemeTreeNode> _children = new List<SchemeTreeNode>();

    public Guid SchemeId { get; }
    public Guid Id { get; }
    public SectionType SectionType { get; }
    public string Name { get; }
    public Guid ParentId { get; }
    public ITreelikeScheme Parent { get; internal set; }
    public ReadOnlyCollection<SchemeTreeNode> Children => _children.AsReadOnly();

    private UserRightList _rights = new UserRightList();

    public UserRightList Rights
    {
        get => _rights;
        set => _rights = value;
    }

    /// <summary>
    /// Recomputed on every read by recursing through the whole subtree. A node with no rights of
    /// its own but a grandchild with rights reports AssignedChild without Assigned.
    /// </summary>
    public RightAssignedState HasAssignedRights
    {
        get
        {
            var result = RightAssignedState.NotAssigned;
            if(Rights.Any())
                result |= RightAssignedState.Assigned;
            if(Children.Any(x => x.HasAssignedRights != RightAssignedState.NotAssigned))
                result |= RightAssignedState.AssignedChild;
            return result;
        }
    }

    public SchemeTreeNode(Guid schemeId, SchemeSection schemeSection)
    {
        SchemeId    = schemeId;
        Name        = schemeSection.Name;
        Id          = schemeSection.Id;
        ParentId    = schemeSection.ParentId;
        SectionType = schemeSection.SectionType;
    }

    /// <summary>
    /// Copies only the section identity under the given scheme id. Rights, children and Parent
    /// start empty.
    /// </summary>
    public SchemeTreeNode(Guid schemeId, SchemeTreeNode other)
    {
        SchemeId    = schemeId;
        Name        = other.Name;
        Id          = other.Id;
        ParentId    = other.ParentId;
        SectionType = other.SectionType;
    }

    /// <summary>
    /// Setting the back link lets GetEffectiveRights walk upward from the child.
    /// </summary>
    internal void AddChild(SchemeTreeNode child)
    {
        child.Parent = this;
        _children.Add(child);
    }

    /// <summary>
    /// Yields ancestors' rights first, starting from the root, then this node's own. If the root
    /// holds [a] and its child holds [b], the child yields a then b. The walk stops at a Parent
    /// that is not a SchemeTreeNode.
    /// </summary>
    public IEnumerable<UserRight> GetEffectiveRights()
    {
        if (Parent is SchemeTreeNode parent)
        {
            foreach(var right in parent.GetEffectiveRights())
                yield return right;
        }

        foreach(var right in Rights)
            yield return right;
    }

    /// <summary>
    /// Changes only this node's own Rights; ancestors keep their own lists.
    /// </summary>
    public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced state)
    {
        SchemeItemRightsHolderImplements.SetRight(Rights, rightType, state);
        return this;
    }

    public ITreelikeScheme Allow(RightType rightType)
        => SetRight(rightType, RightStateAdvanced.Allow);

    public ITreelikeScheme Forbid(RightType rightType)
        => SetRight(rightType, RightStateAdvanced.Forbid);

    public ITreelikeScheme Inherit(RightType rightType)
        => SetRight(rightType, RightStateAdvanced.Inherit);
}
