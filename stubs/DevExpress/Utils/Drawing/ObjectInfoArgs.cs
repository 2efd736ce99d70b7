// Stand-in for DevExpress (ObjectInfoArgs): what an object painter draws: where, on what, and the parts inside.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public string Caption { get; set; }

        /// <summary>Parts drawn inside the object (glyphs, sort marks); clear it to draw the bare object.</summary>
        public List<object> InnerElements { get; } = new List<object>();
    }
}
