// Stand-in for DevExpress.Utils.Drawing.IndicatorObjectInfoArgs: a cell of a grid's row indicator column and the text it shows.
namespace DevExpress.Utils.Drawing
{
    public class IndicatorObjectInfoArgs : ObjectInfoArgs
    {
        /// <summary>True for the indicator cell of a row (false for the header's corner cell).</summary>
        public bool IsRowIndicator { get; set; }

        /// <summary>The text the cell shows; a handler may change it.</summary>
        public string DisplayText { get; set; }
    }
}
