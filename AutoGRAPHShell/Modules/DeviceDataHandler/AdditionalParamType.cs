namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// An additional value a designer expression can give besides its own (the designer's "affects" list;
    /// the list box shows and stores each by its code).
    /// </summary>
    public enum AdditionalParamType
    {
        None
    }
}
