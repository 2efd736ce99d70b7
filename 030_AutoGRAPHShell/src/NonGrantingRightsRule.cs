/*
 * Global-rights rule whose entries and state stay readable but which can never be toggled:
 * TryGrant always returns false, and ApplyRightChange does nothing.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// Правило, не позволяющее менять право
/// </summary>
internal class NonGrantingRightsRule : GlobalRightsRule
{
    public NonGrantingRightsRule(RightsContext dataSource, TreeUgoObjectAdvBase treeObject, RightType right)
        : base(dataSource, treeObject, right)
    {
    }

    protected override bool CanGrant()
    {
        return false;
    }

    protected override void ApplyRightChange()
    {
    }
}
