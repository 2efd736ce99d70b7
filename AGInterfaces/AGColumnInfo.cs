namespace AGInterfaces
{
    /// <summary>
    /// Column of a band of parameters: the parameter it shows, the field of the data that holds its value, its
    /// alignment and the rows it spans.
    /// </summary>
    public class AGColumnInfo
    {
        public DevPrmInfo prmInfo;
        public string fieldName;
        public HAlignment hAlignment;
        public int rowCount;
    }
}
