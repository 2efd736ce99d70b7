namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>Which footers the stages grid shows under its stage groups: none, the summary of a single group, or every group's count.</summary>
    public enum GroupFootersVisibility
    {
        Hidden,
        Off = Hidden,
        VisibleOnlyForSingleGroup,
        ShowOnTop = VisibleOnlyForSingleGroup,
        Visible,
        ShowOnBottom = Visible
    }
}
