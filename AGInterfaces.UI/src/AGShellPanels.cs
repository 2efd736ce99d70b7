namespace AGInterfaces.UI
{
    /// <summary>
    /// Indexes of a module's panels for IAutoGRAPHShell.GetPanelVisibility / SetPanelVisibility (the order of the
    /// module's captions).
    /// </summary>
    public static class AGShellPanels
    {
        /// <summary>The module's first (control) panel.</summary>
        public const int ControlPanel = 0;
    }
}
