/*
 * Internal contracts for a node of a scheme rights tree: identity, children, a rights list and an
 * assigned-rights summary. Its mutators each return an ITreelikeScheme, so calls can be chained.
 * The Exp variant adds string ids for the node and its parent.
 */
using System;
using System.Collections.ObjectModel;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    internal interface ITreelikeScheme
    {
        Guid Id { get; }
        string Name { get; }
        /// <summary>
        /// The global:: prefix resolves SchemeTreeNode and UserRightList in the global namespace,
        /// bypassing any same-named types in the imported namespaces.
        /// </summary>
        ReadOnlyCollection<global::SchemeTreeNode> Children { get; }
        global::UserRightList Rights { get; set; }
        RightAssignedState HasAssignedRights { get; }

        ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced rightState);
        ITreelikeScheme Allow(RightType rightType);
        ITreelikeScheme Forbid(RightType rightType);
        ITreelikeScheme Inherit(RightType rightType);
    }

    internal interface ITreelikeSchemeExp : ITreelikeScheme
    {
        string UniqId { get; }
        string UniqParentId { get; }
    }
}
