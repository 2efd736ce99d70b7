namespace AGInterfaces
{
    /// <summary>Names of the properties registry's standard device properties.</summary>
    public static class PropertyNames
    {
        public const string VIN = "VIN";
    }
}
