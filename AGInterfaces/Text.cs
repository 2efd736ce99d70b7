namespace AGInterfaces
{
    /// <summary>
    /// Interface texts shared by the modules (read as ST.tstr...).
    /// </summary>
    public static class Text
    {
        public static string tstrEditRule = "Edit rule";
    }
}
