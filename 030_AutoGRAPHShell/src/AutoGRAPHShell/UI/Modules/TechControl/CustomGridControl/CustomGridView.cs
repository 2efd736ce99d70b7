/*
 * Grid view whose find panel is a CustomFindControl. CreateFindPanel builds that panel, translates
 * it through the shell passed to TakeShell and hands the view's FilterItemChanged handlers to it.
 * CurrentFilter reads the panel's selection. Each constructor stores the new view in the static
 * Instance.
 */
using AGInterfaces;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;

namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
    public class CustomGridView : GridView
    {
        public event EventHandler<EventArgs> FilterItemChanged;

        private IAutoGRAPHShell Shell;
        public static CustomGridView Instance;

        public CustomGridView() : base()
        {
            Instance = this;
        }

        public CustomGridView(GridControl ownerGrid) : base(ownerGrid)
        {
            Instance = this;
        }

        protected override FindControl CreateFindPanel(object findPanelProperties)
        {
            var control = new CustomFindControl(this, findPanelProperties);
            // Translation happens only if TakeShell was called before the panel was created.
            if (Shell != null)
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)Shell).TranslateForm(control);
            }

            // This copies the handlers subscribed at this moment, not the event itself, so
            // subscribe to the view's FilterItemChanged before the find panel is created.
            control.FilterItemChanged += FilterItemChanged;
            return control;
        }

        public NotificationFilter CurrentFilter
        {
            get
            {
                if (FindPanel is CustomFindControl control)
                {
                    return control.CurrentFilter;
                }
                // Falls back to All while no custom find panel exists.
                return NotificationFilter.All;
            }
        }

        public void TakeShell(IAutoGRAPHShell shell)
        {
            Shell = shell;
        }

        protected override string ViewName => "CustomView";
    }
}
