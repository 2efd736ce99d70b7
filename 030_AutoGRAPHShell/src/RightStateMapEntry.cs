/*
 * Keeps the same source identity as RightStateEntry but holds any number of rights with their
 * states in one dictionary instead of a single right.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;

/// <summary>
/// Запись о состояниях набора прав
/// </summary>
internal class RightStateMapEntry : RightsEntryBase
{
    public Dictionary<RightType, RightState> RightStates { get; }

    public RightStateMapEntry(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid ownerId, SectionType section, Guid sectionId, bool isGranted = false)
        : base(treeObject, sourceType, ownerId, section, sectionId)
    {
        // Starts empty. The property has no setter, but the dictionary itself is mutable, so
        // callers fill it after construction.
        RightStates = new Dictionary<RightType, RightState>();
        IsGranted = isGranted;
    }
}
