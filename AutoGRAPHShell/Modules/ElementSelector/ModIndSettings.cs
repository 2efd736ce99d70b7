using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Individual settings of an element selector: which parts of the tree are hidden. Made from the
    /// view options of the selector control a module hosts (each shown option is a cleared hide flag).
    /// </summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public bool hideRoot;
        public bool hideCheckBoxes;
        public bool hideNumber;
        public bool hideIdentificator;
        public bool hideSquare;
        public bool hidePerimeter;

        public ModIndSettings()
        {
        }

        public ModIndSettings(bool root, bool checkBoxes, bool identifier, bool square, bool perimeter)
        {
            hideRoot = !root;
            hideCheckBoxes = !checkBoxes;
            hideIdentificator = !identifier;
            hideSquare = !square;
            hidePerimeter = !perimeter;
            hideNumber = true;
        }

        public string[] Descriptions => null;
    }
}
