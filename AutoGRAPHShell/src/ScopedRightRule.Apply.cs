using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// The rule's change of the right: the right the object holds on the scheme of its scope moves to its next state.
/// </summary>
internal partial class ScopedRightRule
{
    protected override void ApplyRight()
    {
        TreelikeScheme scheme;
        TreeObject.SchemeRights.TryGetValue(ScopeId, out scheme);
        var state = CycleRightState(SchemeItemRightsHolderImplements.May(scheme.Rights, RightType));
        SchemeItemRightsHolderImplements.SetRight(scheme.Rights, RightType, state);
    }
}
