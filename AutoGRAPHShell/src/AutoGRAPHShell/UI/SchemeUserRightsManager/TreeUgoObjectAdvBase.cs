/*
 * Builds the nodes of a rights tree from UgoObjectAdv records. CreateFrom picks a node kind from
 * the record's Type, and the base constructor copies the record's identity fields. Containers and
 * their children are linked through Parent, whose setter keeps the parent's Children list in step.
 * Users and groups are linked through LinkGroup, which fills both sides. HasAssignedRights reads
 * per-scheme rights from SchemeRights and walks the subtree below the node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// Base class for objects to be displayed in the TreeControl.
    /// </summary>
    internal abstract class TreeUgoObjectAdvBase : UgoObjectAdv, INotifyPropertyChanged
    {
        /// <summary>
        /// Can have children.
        /// </summary>
        public abstract bool CanBeParent { get; }

        /// <summary>
        /// Inherit rights from parent.
        /// </summary>
        public abstract bool InheritRights { get; }

        /// <summary>
        /// Is read only.
        /// </summary>
        public virtual bool ReadOnly
        {
            get { return false; }
        }

      /// <summary>
      /// Id.
      /// </summary>
      public string Id
      {
         get
         {
            // Containers use their Name as Id, so a child's ParentId (its OwnerName) can match it.
            // Every other node gets a GUID string made on first read and cached in _rndId. That
            // value stays the same for this instance, but two nodes built from the same record get
            // different Ids.
            if (CanBeParent)
            {
               return Name;
            }
            else
            {
               return _rndId ?? (_rndId = Guid.NewGuid().ToString());
            }
         }
      }

      /// <summary>
      /// Parent Id.
      /// </summary>
      public string ParentId => OwnerName;

        /// <summary>
        /// Is root item.
        /// </summary>
        public bool IsRoot => Parent == null && String.IsNullOrWhiteSpace(OwnerName);

        /// <summary>
        /// Parent.
        /// </summary>
        public ContainerNode Parent
        {
            get { return _parent; }
            // The node is removed from the old parent's list before it is added to the new one, so
            // changing parents here leaves no stale entry. Assigning the same parent again moves
            // the node to the end of that list. Assigning null only detaches it.
            set
            {
                if (_parent != null)
                {
                    _parent._children.Remove(this);
                }
                _parent = value;
                if (_parent != null)
                {
                    _parent._children.Add(this);
                }
            }
        }

        /// <summary>
        /// User's role.
        /// </summary>
        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// Global rights.
        /// </summary>
        public UserRightList GlobalRights
        {
            get { return _globalRights; }
            set { _globalRights = value; }
        }

        /// <summary>
        /// Local rights.
        /// </summary>
        public Dictionary<Guid, TreelikeScheme> SchemeRights
        {
            get { return _schemeRights; }
        }

        /// <summary>
        /// Children.
        /// </summary>
        public IList<TreeUgoObjectAdvBase> Children
        {
            get { return _children; }
        }
      private string _rndId;

      private ContainerNode _parent;
      /// <summary>
      /// The Parent setter of each child adds and removes entries here. Children returns this same
      /// list, not a copy.
      /// </summary>
      private readonly List<TreeUgoObjectAdvBase> _children = new List<TreeUgoObjectAdvBase>();
      private readonly Dictionary<Guid, TreelikeScheme> _schemeRights = new Dictionary<Guid, TreelikeScheme>();
      /// <summary>
      /// PropertyChanged event handler.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

        private string _role;
        private UserRightList _globalRights;

        /// <summary>
        /// Only identity and state fields are copied. Role, rights, parent and children start empty
        /// or null and are filled afterwards.
        /// </summary>
        protected TreeUgoObjectAdvBase(UgoObjectAdv ugoObject)
        {
            Name = ugoObject.Name;

            OwnerName = ugoObject.OwnerName;
            Enabled = ugoObject.Enabled;
            Type = ugoObject.Type;
            Domain = ugoObject.Domain;
        }

        /// <summary>
        /// OnPropertyChanged.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            // A null name, which is the default, tells INotifyPropertyChanged listeners that all
            // properties may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the PropertyChanged event with the specified property name.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        public void RaisePropertyChanged(string propertyName = null)
        {
            // Lets code outside the hierarchy raise notifications. It goes through the virtual
            // OnPropertyChanged, so overrides still apply.
            this.OnPropertyChanged(propertyName);
        }

      /// <summary>
      /// Checks if has items with assigned rights.
      /// </summary>
      /// <param name="item">item.</param>
      /// <returns>true/false.</returns>
      public RightAssignedState HasAssignedRights(ITreelikeScheme item)
        {
            var result = RightAssignedState.NotAssigned;

            // A scheme is looked up directly by its Id. A section is looked up through its owning
            // scheme's NodeLookup.
            var section = item as ITreelikeSection;
            if (section == null)
            {
                TreelikeScheme rights;
                if (!SchemeRights.TryGetValue(item.Id, out rights))
                {
                    result |= RightAssignedState.NotAssigned;
                }

                // When the scheme has no entry, rights is null and the null-conditional comparison
                // yields false, so no flag is added.
                if (rights?.HasAssignedRights.HasFlag(RightAssignedState.Assigned) == true)
                {
                    result |= RightAssignedState.Assigned;
                }
            }
            else
            {
                TreelikeScheme rights;
                if (!SchemeRights.TryGetValue(section.SchemeId, out rights))
                {
                    result |= RightAssignedState.NotAssigned;
                }
                else
                {
                    SchemeTreeNode node;
                    // Assigned is added only when the section is in the scheme's lookup and its
                    // node carries Assigned.
                    if (rights.NodeLookup.TryGetValue(section.Id, out node) && node.HasAssignedRights.HasFlag(RightAssignedState.Assigned))
                    {
                        result |= RightAssignedState.Assigned;
                    }
                }
            }

            // This recurses through the whole subtree. A child's result includes its own
            // AssignedChild flag, so an assignment deep down marks every ancestor. For example,
            // take container A holding container B, which holds a user with Assigned rights: B
            // gets AssignedChild from the user, and A gets it from B.
            if (Children.Any(child => child.HasAssignedRights(item) != 0))
            {
                result |= RightAssignedState.AssignedChild;
            }

            return result;
        }

        /// <summary>
        /// Creates object.
        /// </summary>
        /// <param name="ugoObject">Object.</param>
        /// <returns>object.</returns>
        public static TreeUgoObjectAdvBase CreateFrom(UgoObjectAdv ugoObject)
        {
            // Scheme becomes InheritingLeaf, UgoObject becomes ContainerNode, Role becomes
            // ScopedLeaf and User becomes RightsUser. Only UgoObject records produce a node that
            // can hold children.
            switch (ugoObject.Type)
            {
                case ObjectType.Scheme:
                    return new InheritingLeaf(ugoObject);

                case ObjectType.UgoObject:
                    return new ContainerNode(ugoObject);

                case ObjectType.Role:
                    return new ScopedLeaf(ugoObject);

                case ObjectType.User:
                    return new RightsUser(ugoObject);

                case ObjectType.Root:
                    // Root and any unlisted type fall through to null, so callers must handle a
                    // null result.
                    break;
            }

            return null;
        }
    }
}

/// <summary>
/// A user neither holds children nor inherits rights, so its Id is the cached random GUID. Its
/// groups are kept in Groups rather than set through Parent.
/// </summary>
internal class RightsUser : AutoGRAPHShell.UI.SchemeUserRightsManager.TreeUgoObjectAdvBase
{
    public override bool CanBeParent
    {
        get { return false; }
    }

    public override bool InheritRights
    {
        get { return false; }
    }

    public IList<InheritingGroup> Groups
    {
        get { return _groups; }
    }
    private readonly List<InheritingGroup> _groups = new List<InheritingGroup>();

    public RightsUser(UgoObjectAdv ugoObject)
        : base(ugoObject)
    {
    }

    /// <summary>
    /// One call links both ways: the group is added to Groups and the user is added to the group's
    /// Members. Nothing checks for an existing link, so linking the same pair twice leaves
    /// duplicates on both sides.
    /// </summary>
    public void LinkGroup(InheritingGroup group)
    {
        this._groups.Add(group);
        group.Members.Add(this);
    }
}

/// <summary>
/// Inherits rights and keeps a Members list. CanBeParent is left to subclasses, so both leaves and
/// containers share this list.
/// </summary>
internal abstract class InheritingGroup : AutoGRAPHShell.UI.SchemeUserRightsManager.TreeUgoObjectAdvBase
{
    public IList<RightsUser> Members
    {
        get
        {
            return _members;
        }
    }
    private readonly List<RightsUser> _members = new List<RightsUser>();
    public override bool InheritRights
    {
        get { return true; }
    }

    protected InheritingGroup(UgoObjectAdv ugoObject) : base(ugoObject)
    {
    }
}
/// <summary>
/// It cannot hold children, so its Id is a random GUID rather than its Name.
/// </summary>
internal class InheritingLeaf : InheritingGroup
{
    public override bool CanBeParent
    {
        get { return false; }
    }

    public InheritingLeaf(UgoObjectAdv ugoObject) : base(ugoObject)
    {
    }
}
internal class ScopedLeaf : InheritingLeaf
{
    public ScopedLeaf(UgoObjectAdv ugoObject) : base(ugoObject)
    {
    }
}
/// <summary>
/// It reports CanBeParent, so its Id is its Name. Parent is typed to this class, so only it and
/// ReadOnlyContainer can take children.
/// </summary>
internal class ContainerNode : InheritingGroup
{
    /// <summary>
    /// Returns the list itself, so callers change its Guids directly.
    /// </summary>
    public List<Guid> MemberIds { get => _memberIds; }
    public override bool CanBeParent
    {
        get { return true; }
    }
    private readonly List<Guid> _memberIds = new List<Guid>();
    public ContainerNode(UgoObjectAdv ugoObject) : base(ugoObject)
    {
    }
}

/// <summary>
/// Same as ContainerNode, including Name as Id, except that ReadOnly reports true.
/// </summary>
internal class ReadOnlyContainer : ContainerNode
{
    public override bool ReadOnly
    {
        get
        {
            return true;
        }
    }

    public ReadOnlyContainer(UgoObjectAdv ugoObject) : base(ugoObject)
    {
    }
}
