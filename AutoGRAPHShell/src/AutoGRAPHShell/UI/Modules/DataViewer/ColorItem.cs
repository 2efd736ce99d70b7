/*
 * Holds one entry of a colour listbox: a group and description marked with the Translatable
 * attribute, the colour type the entry stands for, and an integer colour value.
 */
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    //--------------------------------------------------------------------------
    // Data structure for colour listbox
    //--------------------------------------------------------------------------
    public sealed class ColorItem
    {
        [Translatable]
        public string Group {get; set; }
        public AutoGRAPHShell.Modules.DataViewer.ModComSettings.ColorType Value;
        [Translatable]
        public string Description { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays 0 until a caller assigns it.
        /// </summary>
        public int Color { get; set; }

        //---------------------------------------------------------------------------
        public ColorItem(string Group, string Description, AutoGRAPHShell.Modules.DataViewer.ModComSettings.ColorType Value)
        {
            this.Group = Group;
            this.Value = Value;
            this.Description = Description;
        }
    }
}
