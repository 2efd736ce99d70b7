namespace AutoGRAPHShell.UI
{
    public partial class FullScreenForm
    {
        /// <summary>
        /// Called before the desktop is captured for saving: while the full-screen map is shown, the
        /// main window's map control gets the full-screen sizes back, so the classic control store
        /// written next holds what the user sees.
        /// </summary>
        internal void SaveDesktopFileContentForIncreaseTime()
        {
            if (Visible && IsFullScreenMapOn)
                SyncLayoutFromFullScreen();
        }
    }
}
