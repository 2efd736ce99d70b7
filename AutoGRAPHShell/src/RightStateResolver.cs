/*
 * Gathers the rights of one type that apply to a tree object and reduces them to one allow/deny
 * state, at three levels: global only, global plus one scheme, or that plus one section within the
 * scheme. Each ResolveRights overload streams rights inherited from the parent chain and group
 * members first, then the object's own, and ResolveState reads that order, so the first deny it
 * meets decides the result and otherwise the last item does.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Linq;

internal partial class RightStateResolver : RightStateResolverBase
{
    /// <summary>
    /// Recursion order matters: parent chain first, then members, then own global rights; a
    /// RightsUser stops the climb up the parent chain.
    /// </summary>
    public IEnumerable<RightTreeItem> ResolveRights(TreeUgoObjectAdvBase e, RightType t)
    {
        if (e == null)
            yield break;
        if (!(e is RightsUser) && e.Parent != null)
            foreach (var j in ResolveRights(e.Parent, t))
            {
                // Every inherited item is flagged explicit on the shared item instance before it
                // is passed on, whatever flag it was built with.
                j.IsExplicit = true;
                yield return j;
            }
        var members = (e as InheritingGroup)?.Members;
        if (members != null)
            foreach (var m in members)
                foreach (var j in ResolveRights(m, t))
                {
                    j.IsExplicit = true;
                    yield return j;
                }
        foreach (var j in RightListForGlobal(e, t))
            yield return j;
    }

    /// <summary>
    /// Same walk as the global overload, but here the object's own global rights are also flagged
    /// explicit, and scheme rights follow them.
    /// </summary>
    public IEnumerable<RightTreeItem> ResolveRights(TreeUgoObjectAdvBase e, RightType t, Guid v)
    {
        if (e == null)
            yield break;
        if (!(e is RightsUser) && e.Parent != null)
            foreach (var j in ResolveRights(e.Parent, t, v))
            {
                j.IsExplicit = true;
                yield return j;
            }
        var members = (e as InheritingGroup)?.Members;
        if (members != null)
            foreach (var m in members)
                foreach (var j in ResolveRights(m, t, v))
                {
                    j.IsExplicit = true;
                    yield return j;
                }
        foreach (var j in RightListForGlobal(e, t))
        {
            j.IsExplicit = true;
            yield return j;
        }

        // The scheme list is materialised so it can be tested for emptiness and then iterated.
        bool inScheme = IsInScheme(e, v);
        var schemeRights = RightListForScheme(e, t, v).ToList();
        // An object outside the scheme with no rights of its own there yields one placeholder
        // built from a null object and zero state, and nothing more.
        if (!inScheme && !schemeRights.Any())
        {
            yield return new(null, RightSourceType.Scheme, v, 0, Guid.Empty, t, 0, true);
            yield break;
        }
        foreach (var j in schemeRights)
            yield return j;
    }

    /// <summary>
    /// Extends the scheme walk with section rights; here scheme rights are flagged explicit too,
    /// and the object's section rights come last so they are read last.
    /// </summary>
    public IEnumerable<RightTreeItem> ResolveRights(TreeUgoObjectAdvBase e, RightType t, Guid v, Guid i)
    {
        if (e == null)
            yield break;
        if (!(e is RightsUser) && e.Parent != null)
            foreach (var j in ResolveRights(e.Parent, t, v, i))
            {
                j.IsExplicit = true;
                yield return j;
            }
        var members = (e as InheritingGroup)?.Members;
        if (members != null)
            foreach (var m in members)
                foreach (var j in ResolveRights(m, t, v, i))
                {
                    j.IsExplicit = true;
                    yield return j;
                }
        foreach (var j in RightListForGlobal(e, t))
        {
            j.IsExplicit = true;
            yield return j;
        }

        bool inScheme = IsInScheme(e, v);
        var schemeRights = RightListForScheme(e, t, v).ToList();
        if (!inScheme && !schemeRights.Any())
            yield return new(null, RightSourceType.Scheme, v, 0, Guid.Empty, t, 0, true);
        else
            foreach (var j in schemeRights)
            {
                j.IsExplicit = true;
                yield return j;
            }

        foreach (var j in RightListForSection(e, t, v, i))
            yield return j;
    }

    /// <summary>
    /// With no items the result stays Explicit. For example, an inherited Allow then an own Deny
    /// gives Explicit|Allow, then Deny, and the loop stops with Deny.
    /// </summary>
    public RightStateAdvanced ResolveState(IEnumerable<RightTreeItem> e)
    {
        RightStateAdvanced result = RightStateAdvanced.Explicit;
        RightStateAdvanced schemeState = default;
        bool hasLocalRights = false;
        foreach (var j in e)
        {
            // A zero state counts as Deny and any other value as Allow.
            var state = (j.IsExplicit ? RightStateAdvanced.Explicit : default)
                | (j.State == 0 ? RightStateAdvanced.Deny : RightStateAdvanced.Allow);
            // Only the scheme placeholder has no tree object; it is held apart and never ends the
            // loop.
            if (j.TreeObject == null)
                schemeState = state;
            else
            {
                // Items whose source type compares at or above Scheme count as local rights.
                hasLocalRights |= j.SourceType >= RightSourceType.Scheme;
                result = state;
            }
            if ((result & RightStateAdvanced.Deny) != 0)
                break;
        }
        // The placeholder's state wins only if no item with a local right was seen; otherwise the
        // last or first denying item decides.
        return schemeState != default && !hasLocalRights ? schemeState : result;
    }

    public RightStateAdvanced ResolveState(TreeUgoObjectAdvBase e, RightType t)
        => ResolveState(ResolveRights(e, t));

    public RightStateAdvanced ResolveState(TreeUgoObjectAdvBase e, RightType t, Guid v)
        => ResolveState(ResolveRights(e, t, v));

    public RightStateAdvanced ResolveState(TreeUgoObjectAdvBase e, RightType t, Guid v, Guid i)
        => ResolveState(ResolveRights(e, t, v, i));

    static IEnumerable<RightTreeItem> RightListForGlobal(TreeUgoObjectAdvBase e, RightType t)
    {
        foreach (var j in e.GlobalRights.Where(r => r.RightType == t))
            yield return new(e, RightSourceType.Global, Guid.Empty, 0, Guid.Empty, t, j.RightState, false);
    }

    static IEnumerable<RightTreeItem> RightListForScheme(TreeUgoObjectAdvBase e, RightType t, Guid v)
    {
        if (e.SchemeRights.TryGetValue(v, out var scheme))
            foreach (var j in scheme.Rights.Where(r => r.RightType == t))
                yield return new(e, RightSourceType.Scheme, v, 0, Guid.Empty, t, j.RightState, false);
    }

    /// <summary>
    /// Yields nothing if the scheme or the section id is not found in it.
    /// </summary>
    static IEnumerable<RightTreeItem> RightListForSection(TreeUgoObjectAdvBase e, RightType t, Guid v, Guid i)
    {
        if (!e.SchemeRights.TryGetValue(v, out var scheme) || !scheme.NodeLookup.TryGetValue(i, out var node))
            yield break;
        // Climbs from the node's parent upward, so the nearest enclosing section's rights come
        // first and the root section's last.
        for (var s = node.Parent as ITreelikeSection; s != null; s = s.Parent as ITreelikeSection)
            foreach (var j in s.Rights.Where(r => r.RightType == t))
                yield return new(e, RightSourceType.Section, v, s.SectionType, s.Id, t, j.RightState, true);
        foreach (var j in node.Rights.Where(r => r.RightType == t))
            yield return new(e, RightSourceType.Section, v, node.SectionType, i, t, j.RightState, false);
    }

    /// <summary>
    /// Groups are in the scheme only if they are containers whose member ids include it; other
    /// objects qualify when they are the root or their parent lists the scheme.
    /// </summary>
    static bool IsInScheme(TreeUgoObjectAdvBase e, Guid v)
    {
        if (((UgoObject)e).Type == ObjectType.Group)
            return e is ContainerNode container && container.MemberIds.Contains(v);
        return e.IsRoot || (e.Parent != null && e.Parent.MemberIds.Contains(v));
    }
}
