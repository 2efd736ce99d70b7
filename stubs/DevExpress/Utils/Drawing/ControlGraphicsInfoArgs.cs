// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.Utils.Drawing
{
    /// <summary>What an editor's painter draws: the graphics and the editor's view info.</summary>
    public class ControlGraphicsInfoArgs : GraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
            ViewInfo = viewInfo;
        }

        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
            : this(viewInfo, cache.Graphics, bounds)
        {
            Cache = cache;
        }
        public BaseEditViewInfo ViewInfo { get; }

        /// <summary>The cache the painter draws through (null when made from a plain Graphics).</summary>
        public GraphicsCache Cache { get; }
    }
}
