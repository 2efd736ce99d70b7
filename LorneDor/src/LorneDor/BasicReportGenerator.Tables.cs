namespace LorneDor
{
    public abstract partial class BasicReportGenerator
    {
        /// <summary>Name (after DatasetPrefix) of the dataset of the devices' additional information.</summary>
        public static string tbl_AdditionalInfo = "AdditionalInfo";
    }
}
