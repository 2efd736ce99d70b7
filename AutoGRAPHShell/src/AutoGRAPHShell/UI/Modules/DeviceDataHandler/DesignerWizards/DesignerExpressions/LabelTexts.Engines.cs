namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions
{
    /// <summary>The engines wizard's captions of the ways an engine's fuel is counted.</summary>
    public static partial class LabelTexts
    {
        [AGInterfaces.Translatable]
        public static string str_ByConsumption = "str_ByConsumption";

        [AGInterfaces.Translatable]
        public static string str_ByDistanceAndMotohours = "str_ByDistanceAndMotohours";

        [AGInterfaces.Translatable]
        public static string str_ByMotohours = "str_ByMotohours";

        [AGInterfaces.Translatable]
        public static string str_ByMovingTime = "str_ByMovingTime";

        [AGInterfaces.Translatable]
        public static string str_ByTanks = "str_ByTanks";
    }
}
