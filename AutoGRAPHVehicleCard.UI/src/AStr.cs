namespace AutoGRAPHVehicleCard.UI
{
    /// <summary>
    /// Texts of the module's sheets; each text is its own name (the texts themselves are not in
    /// the tree).
    /// </summary>
    internal static class AStr
    {
        internal static string CertifiedText => "CertifiedText";

        internal static string OptionsText => "OptionsText";
    }
}
