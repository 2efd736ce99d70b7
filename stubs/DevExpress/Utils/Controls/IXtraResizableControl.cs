// Stand-in for DevExpress.Utils.Controls.IXtraResizableControl (a plain replacement over Windows Forms): a control
// that tells a layout the smallest and largest size it can take (an empty size: no limit).
using System;
using System.Drawing;

namespace DevExpress.Utils.Controls
{
    public interface IXtraResizableControl
    {
        Size MinSize { get; }
        Size MaxSize { get; }
        bool IsCaptionVisible { get; }
        event EventHandler Changed;
    }
}
