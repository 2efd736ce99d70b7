/*
 * Records one right and its state, as found at a single source for a component, on top of the
 * identity kept by RightsEntryBase.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

/// <summary>
/// Запись о состоянии одного права
/// </summary>
internal class RightStateEntry : RightsEntryBase
{
    public RightType Right { get; }
    public RightState State { get; }

    public RightStateEntry(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid ownerId, SectionType section, Guid sectionId, RightType right, RightState state, bool isGranted = false)
        : base(treeObject, sourceType, ownerId, section, sectionId)
    {
        Right = right;
        State = state;
        // Defaults to false. The base class leaves IsGranted settable, so it can still change
        // after construction.
        IsGranted = isGranted;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.Decode("", 61534), base.ToString(), Right, State);
    }
}
