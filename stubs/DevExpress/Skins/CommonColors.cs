// Stand-in for DevExpress (CommonColors): names of the common skin colours.
using System;

namespace DevExpress.Skins
{
    public static class CommonColors
    {
        public const string WindowText = "WindowText";
        public const string Window = "Window";
        public const string HighlightText = "HighlightText";
        public const string Highlight = "Highlight";
        public const string ControlText = "ControlText";
        public const string Control = "Control";
        public const string DisabledText = "DisabledText";

        public const string InfoText = "InfoText";
    }
}
