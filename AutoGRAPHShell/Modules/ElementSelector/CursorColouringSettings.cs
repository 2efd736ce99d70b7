using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Group-common settings of an element selector: how an element's cursor is coloured and when it blinks.
    /// </summary>
    [Serializable]
    public class CursorColouringSettings : IAutoGRAPHSettings
    {
        public ColoringSettings cursorColoring = new ColoringSettings();
        public ConditionProps blinking = new ConditionProps();

        public string[] Descriptions => new[] { "Element selector|Cursor colours|the colour of the cursor and when it blinks" };
    }
}
