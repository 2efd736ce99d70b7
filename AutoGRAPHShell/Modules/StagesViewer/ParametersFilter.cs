namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// What a stage tab of the stages viewer is filtered by (the "Filter" column of the stages sheet): nothing,
    /// a mask of the measuring devices' names, the name of a parameter with statuses (executor device) or its
    /// alias (data handler device). The stage's filterName holds the value the filter compares.
    /// </summary>
    public enum ParametersFilter
    {
        none,
        mask,
        executorDevice,
        dataHandlerDevice,

        // The names the stages control and panel give the same filters: no filter shows every parameter with statuses; the
        // mask matches the devices' (groups') names, the executor device the parameters' names, the data handler device their
        // aliases.
        WithoutMainDevParams = none,
        MaskByMainParams = mask,
        OnlyMainDevParams = executorDevice,
        MaskBySecondMainParams = dataHandlerDevice,
        Events = mask,
        Parameters = executorDevice,
        NamesAndAlias = dataHandlerDevice,

        /// <summary>The control's own filter state when a tab is filtered otherwise (nothing sets it).</summary>
        Custom
    }
}
