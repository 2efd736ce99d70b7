// Stand-in for DevExpress (CreateAreaEventArgs): hands the graphics of a page area (header, footer) to the handler that draws it.
using System;

namespace DevExpress.XtraPrinting
{
    public class CreateAreaEventArgs : EventArgs
    {
        public BrickGraphics Graph { get; }

        public CreateAreaEventArgs(BrickGraphics graph)
        {
            Graph = graph;
        }
    }
}
