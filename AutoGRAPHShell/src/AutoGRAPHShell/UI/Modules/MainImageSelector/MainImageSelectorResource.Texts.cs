namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    // The size texts the sizes sheet reads; the generated part of the class lacked them. Each is the
    // string of that name in MainImageSelectorResource.resx.
    internal partial class MainImageSelectorResource
    {
        internal static string Size16x16_Text => ResourceManager.GetString("Size16x16_Text", resourceCulture);

        internal static string Size24x16_Text => ResourceManager.GetString("Size24x16_Text", resourceCulture);

        internal static string Size24x24_Text => ResourceManager.GetString("Size24x24_Text", resourceCulture);

        internal static string Size32x16_Text => ResourceManager.GetString("Size32x16_Text", resourceCulture);

        internal static string Size32x24_Text => ResourceManager.GetString("Size32x24_Text", resourceCulture);

        internal static string Size32x32_Text => ResourceManager.GetString("Size32x32_Text", resourceCulture);

        internal static string Size36x18_Text => ResourceManager.GetString("Size36x18_Text", resourceCulture);

        internal static string Size36x28_Text => ResourceManager.GetString("Size36x28_Text", resourceCulture);

        internal static string Size36x36_Text => ResourceManager.GetString("Size36x36_Text", resourceCulture);

        internal static string Size40x20_Text => ResourceManager.GetString("Size40x20_Text", resourceCulture);

        internal static string Size40x32_Text => ResourceManager.GetString("Size40x32_Text", resourceCulture);

        internal static string Size40x40_Text => ResourceManager.GetString("Size40x40_Text", resourceCulture);

        internal static string Size48x24_Text => ResourceManager.GetString("Size48x24_Text", resourceCulture);

        internal static string Size48x36_Text => ResourceManager.GetString("Size48x36_Text", resourceCulture);

        internal static string Size48x48_Text => ResourceManager.GetString("Size48x48_Text", resourceCulture);

        internal static string Size56x28_Text => ResourceManager.GetString("Size56x28_Text", resourceCulture);

        internal static string Size56x40_Text => ResourceManager.GetString("Size56x40_Text", resourceCulture);

        internal static string Size56x56_Text => ResourceManager.GetString("Size56x56_Text", resourceCulture);

        internal static string Size64x32_Text => ResourceManager.GetString("Size64x32_Text", resourceCulture);

        internal static string Size64x48_Text => ResourceManager.GetString("Size64x48_Text", resourceCulture);

        internal static string Size64x64_Text => ResourceManager.GetString("Size64x64_Text", resourceCulture);

        internal static string Size76x38_Text => ResourceManager.GetString("Size76x38_Text", resourceCulture);

        internal static string Size76x56_Text => ResourceManager.GetString("Size76x56_Text", resourceCulture);

        internal static string Size76x76_Text => ResourceManager.GetString("Size76x76_Text", resourceCulture);

        internal static string Size80x40_Text => ResourceManager.GetString("Size80x40_Text", resourceCulture);

        internal static string Size80x60_Text => ResourceManager.GetString("Size80x60_Text", resourceCulture);

        internal static string Size80x80_Text => ResourceManager.GetString("Size80x80_Text", resourceCulture);

        internal static string Size96x48_Text => ResourceManager.GetString("Size96x48_Text", resourceCulture);

        internal static string Size96x72_Text => ResourceManager.GetString("Size96x72_Text", resourceCulture);

        internal static string Size96x96_Text => ResourceManager.GetString("Size96x96_Text", resourceCulture);
    }
}
