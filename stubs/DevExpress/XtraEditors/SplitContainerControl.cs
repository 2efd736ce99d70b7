// Stand-in for DevExpress (SplitContainerControl): two panels side by side (Horizontal) or one above the other over a
// WinForms SplitContainer. The splitter position is the width (height) of the fixed panel (Panel1 unless FixedPanel
// says Panel2); Collapsed hides the CollapsePanel.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private int splitterPosition = 100;
        private bool collapsed;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            // Only a drag by the user moves the stored position (and tells of the move); moves made while resizing are layout.
            split.SplitterMoved += delegate
            {
                if (Control.MouseButtons != MouseButtons.Left)
                    return;
                splitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? Extent - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance;
                SplitterMoved?.Invoke(this, System.EventArgs.Empty);
                SplitterPositionChanged?.Invoke(this, System.EventArgs.Empty);
            };
            Controls.Add(split);
        }

        public event System.EventHandler SplitterMoved;

        /// <summary>Raised after the splitter moved.</summary>
        public event System.EventHandler SplitterPositionChanged;

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public SplitCollapsePanel CollapsePanel { get; set; } = SplitCollapsePanel.None;
        public bool Horizontal
        {
            get { return split.Orientation == Orientation.Vertical; }
            set
            {
                split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
                ApplyPosition();
            }
        }

        /// <summary>The length the splitter divides: the width side by side, the height one above the other.</summary>
        private int Extent => Horizontal ? split.Width : split.Height;

        public bool IsSplitterFixed
        {
            get { return split.IsSplitterFixed; }
            set { split.IsSplitterFixed = value; }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set
            {
                fixedPanel = value;
                split.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
                ApplyPosition();
            }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set
            {
                splitterPosition = value;
                ApplyPosition();
            }
        }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                split.Panel1Collapsed = value && CollapsePanel == SplitCollapsePanel.Panel1;
                split.Panel2Collapsed = value && CollapsePanel == SplitCollapsePanel.Panel2;
            }
        }

        /// <summary>Which panels show: Panel1 or Panel2 alone hides the other.</summary>
        public SplitPanelVisibility PanelVisibility
        {
            get { return split.Panel1Collapsed ? SplitPanelVisibility.Panel2 : split.Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
            set
            {
                split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            int width = Extent;
            if (width <= split.SplitterWidth + 2)
                return;
            int distance = fixedPanel == SplitFixedPanel.Panel2 ? width - splitterPosition - split.SplitterWidth : splitterPosition;
            distance = System.Math.Max(1, System.Math.Min(width - split.SplitterWidth - 1, distance));
            if (split.SplitterDistance != distance)
                split.SplitterDistance = distance;
        }

        /// <summary>The panels take their controls at their designed size: their layout waits for EndInit.</summary>
        public void BeginInit()
        {
            Panel1.SuspendLayout();
            Panel2.SuspendLayout();
        }

        /// <summary>Sizes the panels as the container is sized, then lets them lay out (anchors keep their designed distances).</summary>
        public void EndInit()
        {
            split.Size = ClientSize;
            ApplyPosition();
            Panel1.ResumeLayout(false);
            Panel2.ResumeLayout(false);
        }
    }
}
