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
        dataHandlerDevice
    }
}
