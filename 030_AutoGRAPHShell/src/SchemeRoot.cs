/*
 * Builds the top of a scheme tree from a SchemeStructure. Each section becomes a
 * SchemeSectionNode, all nodes are indexed by Id, and then each node is linked under its parent,
 * or under the root when its parent Id is empty. Rights are held per element and changed through
 * SetRight and its shortcuts, and HasAssignedRights reports whether the root or any descendant
 * holds rights. Clone rebuilds the same tree from new node objects.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

class SchemeRoot : ITreelikeScheme
{
    public Guid     Id      { get; private set; }
    public string   Name    { get; private set; }

    public ReadOnlyCollection<SchemeSectionNode> Children { get => children.AsReadOnly(); }
    private List<SchemeSectionNode> children { get; set; } = new List<SchemeSectionNode>();

    public AutoGRAPHShell.UI.SchemeUserRightsManager.IReadOnlyDictionary<Guid, SchemeSectionNode> NodesById 
        => new AutoGRAPHShell.UI.SchemeUserRightsManager.ReadOnlyDictionary<Guid, SchemeSectionNode>(flat);
    /// <summary>
    /// Index of every section node by Id, filled before linking so a child can find a parent listed
    /// after it.
    /// </summary>
    private Dictionary<Guid, SchemeSectionNode> flat { get; set; } = new Dictionary<Guid, SchemeSectionNode>();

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
            // Flags combine: a root with no rights of its own but with a child that has some gives
            // AssignedChild only, and the child check recurses through the whole subtree.
            RightAssignedState rightsAssignedState = 0;

            if (Rights.Any())
                rightsAssignedState |= RightAssignedState.Assigned;

            if (Children.Any(x => x.HasAssignedRights != 0))
                rightsAssignedState |= RightAssignedState.AssignedChild;

            return rightsAssignedState;
        }
    }

    //---

    public SchemeRoot(string schemeName, SchemeStructure scheme)
    {
        Id      = scheme.Id;
        Name    = schemeName;

        // Dictionary.Add throws on a duplicate section Id.
        foreach (var schemeSection in scheme.Sections.Select(ScanSchemeSection))
            flat.Add(schemeSection.Id, schemeSection);

        // Linking runs only after every node is indexed, and a ParentId absent from the scheme
        // makes the flat lookup in AddChild throw.
        foreach (var node in flat.Values)
            AddChild(node.ParentId, node);
    }
    protected SchemeRoot(SchemeRoot scheme)
    {
        Id      = scheme.Id;
        Name    = scheme.Name;
    }

    //---

    internal void AddChild(Guid parentId, SchemeSectionNode node)
    {
        if (parentId == Guid.Empty)
        {
            AttachChild(node);
            return;
        }

        flat[parentId].AddChild(node);
    }
    internal void AttachChild(SchemeSectionNode node)
    {
        node.Parent = this;
        children.Add(node);
    }

    //---

    public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced state)
    {
        SchemeItemRightsHolderImplements.SetRight(Rights, rightType, state);
        
        // Returning this lets calls chain, as in Allow(a).Forbid(b).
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

    //---

    public SchemeRoot Clone()
    {
        // The protected constructor copies only Id and Name; nodes are then copied and relinked by
        // ParentId, as in the public constructor.
        var scheme = new SchemeRoot(this);

        foreach (var node in flat.Values.Select(ScanScheme))
            scheme.flat.Add(node.Id, node);

        foreach (var item in scheme.flat.Values)
        {
            var parentId = item.ParentId;

            scheme.AddChild(parentId, item);
        }

        return scheme;
    }

    //---

    SchemeSectionNode ScanSchemeSection(SchemeSection schemeSection)
    {
        return new SchemeSectionNode(this.Id, schemeSection);
    }
    SchemeSectionNode ScanScheme(SchemeSectionNode node)
    {
        return new SchemeSectionNode(this.Id, node);
    }
}
