/*
 * Wraps an ITreelikeScheme and passes its identity, children, rights and right-changing calls
 * straight to it, keeping the wrapped object in a single field set once by the constructor.
 * Derived classes supply only the unique key and the parent key that place the entry in a tree.
 */
using System;
using System.Diagnostics.CodeAnalysis;


using ServerProtocol.Universal;

#pragma warning disable IDE1006
#pragma warning disable CA1707
namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// Общая реализация экспонента для экземпляров <see cref="ITreelikeScheme"/>.
    /// </summary>
    [SuppressMessage("Major Code Smell", "S1210:\"Equals\" and the comparison operators should be overridden when implementing \"IComparable\"", Justification = "<pending>")]
    internal abstract class TreelikeSchemeExpBase : ITreelikeSchemeExp
    {
        private readonly ITreelikeScheme _item;

#pragma warning disable CA1033
        /// <summary>
        /// Key that identifies this entry among all tree entries, built by each derived class.
        /// </summary>
        public abstract string UniqId { get; }

        /// <summary>
        /// Key of the entry this one hangs under, or null for a top-level scheme.
        /// </summary>
        public abstract string UniqParentId { get; }

        public RightAssignedState HasAssignedRights => _item.HasAssignedRights;

        #region constructors

        protected TreelikeSchemeExpBase(ITreelikeScheme item)
        {
            _item = item;
        }
        #endregion

        #region ITreelikeScheme members

        /// <inheritdoc/>
        public System.Guid Id => _item.Id;

        public string Name => _item.Name;

        /// <inheritdoc />
        public System.Collections.ObjectModel.ReadOnlyCollection<SchemeTreeNode> Children => _item.Children;

        /// <inheritdoc/>
        public UserRightList Rights
        {
            get { return _item.Rights; }
            // Setting replaces the rights list on the wrapped scheme itself, so other references
            // to that scheme see the change.
            set { _item.Rights = value; }
        }

        /// <inheritdoc/>
        public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced rightState)
        {
            // Returns the wrapped scheme's own result, not this wrapper, and the same holds for
            // Allow, Forbid and Inherit.
            return _item.SetRight(rightType, rightState);
        }

        public ITreelikeScheme Allow(RightType rightType)
        {
            return _item.Allow(rightType);
        }
        public ITreelikeScheme Forbid(RightType rightType)
        {
            return _item.Forbid(rightType);
        }
        public ITreelikeScheme Inherit(RightType rightType)
        {
            return _item.Inherit(rightType);
        }
        #endregion
        #pragma warning restore CA1033
    }
}
#pragma warning restore IDE1006
#pragma warning restore CA1707
