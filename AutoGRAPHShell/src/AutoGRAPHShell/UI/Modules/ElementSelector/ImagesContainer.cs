/*
 * Holds eight image collections (state, back and fore sets at several sizes) and two relative
 * folder paths as public mutable fields.
 */
using AGInterfaces.Extenders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public class ImagesContainer
    {
        /// <summary>
        /// No constructor assigns these, so each collection stays null until a caller sets it.
        /// </summary>
        public ImageCollection mediumStateImages;
        public ImageCollection mediumAddStateImages;
        public ImageCollection smallBackImages;
        public ImageCollection mediumBackImages;
        public ImageCollection largeBackImages;
        public ImageCollection smallForeImages;
        public ImageCollection mediumForeImages;
        public ImageCollection largeForeImages;


        /// <summary>
        /// The verbatim strings keep the backslashes literal, and both paths are relative.
        /// </summary>
        public string backFolder = @"Data\ElementSelectorArchieve\Back";
        public string foreFolder = @"Data\ElementSelectorArchieve\Fore";
    }
}
