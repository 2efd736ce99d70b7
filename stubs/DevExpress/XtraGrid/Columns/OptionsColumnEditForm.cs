// Stand-in for DevExpress (OptionsColumnEditForm): whether a column shows in the grid's edit form (the stand-in has none).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnEditForm
    {
        public DefaultBoolean Visible { get; set; } = DefaultBoolean.Default;

        /// <summary>Whether the column starts a new row of the edit form.</summary>
        public bool StartNewRow { get; set; }
    }
}
