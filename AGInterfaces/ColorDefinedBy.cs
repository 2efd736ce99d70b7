namespace AGInterfaces
{
    /// <summary>
    /// What a track's colour is taken from: fixed colours for exact values (conditions on
    /// parameters), the statuses of a parameter, or each distinct value of a parameter.
    /// The two sets of names are the same three choices as the track sheets name them.
    /// </summary>
    public enum ColorDefinedBy
    {
        AccurateValues = 0,
        Statuses = 1,
        UnicParamValues = 2,
        Constant = AccurateValues,
        ParameterValue = Statuses,
        Array = UnicParamValues,
        FewConditions = AccurateValues,
        StatusCondition = Statuses,
        GradientColor = UnicParamValues,
        afterConnection = AccurateValues,
        parameter = Statuses,
        few = UnicParamValues
    }
}
