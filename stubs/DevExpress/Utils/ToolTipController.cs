// Stand-in for DevExpress (ToolTipController): shows hints through a WinForms ToolTip.
using System;

namespace DevExpress.Utils
{
    public class ToolTipController : System.ComponentModel.Component
    {
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.Control shownOn;

        public ToolTipController()
        {
        }

        public ToolTipController(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject { Font = System.Drawing.SystemFonts.DefaultFont };
        public bool AllowHtmlText { get; set; }
        public int AutoPopDelay { get; set; } = 5000;
        public ToolTipType ToolTipType { get; set; }
        public bool ShowBeak { get; set; }
        public bool Rounded { get; set; }
        public DefaultBoolean CloseOnClick { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public int RoundRadius { get; set; } = 7;
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }

        /// <summary>Asks for the hint of the object under the mouse in a control the controller serves.</summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Raised before a tooltip shows; a handler may change its text or rich tooltip.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        /// <summary>The object the tooltip shown last is for.</summary>
        public object ActiveObject { get; private set; }

        /// <summary>Shows the hint GetActiveObjectInfo gives for a point of the control.</summary>
        public void ShowHintFor(System.Windows.Forms.Control control, System.Drawing.Point controlPoint)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, controlPoint);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null)
                return;
            string text = args.Info.SuperTip != null ? args.Info.SuperTip.ToString() : args.Info.Text;
            if (!string.IsNullOrEmpty(text))
                ShowHint(text, null, control.PointToScreen(controlPoint));
        }

        /// <summary>Text of the hint shown last, empty when hidden.</summary>
        public string ActiveHint { get; private set; } = string.Empty;

        /// <summary>Shows the text with its title at a screen point, over the form under that point.</summary>
        public void ShowHint(string toolTip, System.Drawing.Point screenPoint)
        {
            ShowHint(toolTip, null, screenPoint);
        }

        public void ShowHint(string toolTip, string title)
        {
            ShowHint(toolTip, title, System.Windows.Forms.Cursor.Position);
        }

        public void ShowHint(string toolTip, string title, System.Drawing.Point screenPoint)
        {
            ActiveHint = toolTip ?? string.Empty;
            System.Windows.Forms.Form form = System.Windows.Forms.Form.ActiveForm;
            if (form == null) return;
            shownOn = form;
            this.toolTip.ToolTipTitle = title ?? string.Empty;
            this.toolTip.Show(ActiveHint, form, form.PointToClient(screenPoint), AutoPopDelay);
        }

        /// <summary>Shows the hint the arguments hold at a screen point.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs args, System.Drawing.Point screenPoint)
        {
            string text = args.SuperTip != null ? args.SuperTip.ToString() : args.ToolTip;
            ShowHint(text, args.Title, screenPoint);
        }

        /// <summary>Shows the text under (or beside) the control.</summary>
        public void ShowHint(string toolTip, System.Windows.Forms.Control control, ToolTipLocation location)
        {
            if (control == null)
                return;
            System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(control.Width, control.Height));
            ShowHint(toolTip, null, point);
        }

        public void HideHint()
        {
            ActiveHint = string.Empty;
            if (shownOn != null && !shownOn.IsDisposed) toolTip.Hide(shownOn);
            shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
