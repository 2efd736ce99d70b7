using System;

namespace AutoGRAPHShell.UI.Modules.GraphsViewer
{
    // The panel's Resize handler, which 031's copy hooks and does not hold: 030's copy's, under this copy's names.
    public partial class GraphsViewerPanel
    {
        private void GraphsViewerPanel_Resize(object sender, EventArgs e)
        {
            // Mono scales the panel (a resize) inside InitializeComponent, before the constructor has the buffers' context
            if (graphicsContext == null)
                return;
            AllocateBuffer();
            DrawInfo(graphicsBuffer);
            base.Refresh();
        }
    }
}
