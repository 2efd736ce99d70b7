namespace AGInterfaces
{
    /// <summary>
    /// Kind of a device parameter: how its value is obtained (physical, computed, scripted...), how it is accumulated
    /// over a period, and the value kinds of the settings sheets.
    /// </summary>
    public enum DeviceParameterKind
    {
        None,
        Value,
        Physical,
        Computed,
        Composite,
        Scripted,
        ScriptedExternalInputs,
        ScriptedExternalOptions,
        ScriptedNativeState,
        System,
        Manual,
        Event,
        Switch,
        BitSwitch,
        Binary,
        Counter,
        Accumulator,
        Limit,
        InstantaneousValue,
        MinimumValue,
        MaximumValue,
        ConstantAverageValue,
        ConstantSumValue,
        AccumulationAverageValue,
        AccumulationSumValue,
        StatusThresholdStageDuration,
        StatusThresholdStageTotal,
        SwitchParameterDuration,
        SwitchParameterTotal,
        Force,
        Stroke,
        Position,
        Time,
        Strain,
        Load,
        NUMBER,
        NUMERIC,
        INTEGER,
        BOOL,
        TEXT,
        DATETIME,
        DURATION
    }
}
