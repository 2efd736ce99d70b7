using JallaDex;
using Maler;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps
    {
        /// <summary>
        /// A palette built from the vector map's own object kinds: their drawing values, and texts in the language
        /// MergePaletteInfo chooses by.
        /// </summary>
        private classPaletteVectorMaps[] CreatePalette(PaletteInfo[] infos)
        {
            bool russian = currentLanguage == ResourceStringTable.GetString(25704);
            classPaletteVectorMaps[] items = new classPaletteVectorMaps[infos.Length];
            for (int i = 0; i < infos.Length; i++)
            {
                PaletteInfo info = infos[i];
                items[i] = new classPaletteVectorMaps
                {
                    sType = info.objectType,
                    sString = russian ? info.objectString : info.objectStringEngl,
                    sTypeGroup = russian ? info.objectTypeGroup : info.objectTypeGroupEngl,
                    oImage = info.objectImage,
                    oTypeInt = info.objectTypeInt,
                    oColor = info.objectColor,
                    oTwoColor = info.objectTwoColor,
                    oWidth = info.objectWidth,
                    oTwoWidth = info.objectTwoWidth,
                    oFontColor = info.objectFontColor,
                    oLayerPriority = info.objectLayerPriority,
                    olfWeight = info.objectlfWeight,
                    olfItalic = info.objectlfItalic,
                    olfUnderline = info.objectlfUnderline,
                    olfTypeFont = info.objectlfTypeFont,
                    oTextSize = info.objectTextSize,
                    oTypeLine = info.objectTypeLine,
                    oTwoTypeLine = info.objectTwoTypeLine,
                    oYesNo = info.objectYesNo,
                    oZoomType = info.objectZoomType,
                    oVisibly = info.objectVisibly
                };
            }
            return items;
        }
    }
}
