namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions
{
    /// <summary>
    /// Captions of the designer wizards' expression editors (translated like the common fields: each holds its own name
    /// until the language's text is loaded).
    /// </summary>
    public static partial class LabelTexts
    {
        [AGInterfaces.Translatable]
        public static string str_On = "str_On";

        [AGInterfaces.Translatable]
        public static string str_Off = "str_Off";

        [AGInterfaces.Translatable]
        public static string str_None = "str_None";

        [AGInterfaces.Translatable]
        public static string str_LitresPerHour = "str_LitresPerHour";

        [AGInterfaces.Translatable]
        public static string str_LitresPer100km = "str_LitresPer100km";

        [AGInterfaces.Translatable]
        public static string str_Litres = "str_Litres";
    }
}
