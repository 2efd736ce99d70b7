// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>The view of a button editor: its buttons on the right, left to right.</summary>
    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        public List<EditorButtonObjectInfo> RightButtons { get; } = new List<EditorButtonObjectInfo>();
    }
}
