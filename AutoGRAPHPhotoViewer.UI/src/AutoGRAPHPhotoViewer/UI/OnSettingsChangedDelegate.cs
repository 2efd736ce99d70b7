namespace AutoGRAPHPhotoViewer.UI
{
    /// <summary>
    /// Raised by a camera view when one of its own settings (its rotation) changed, so the panel can
    /// store its settings again.
    /// </summary>
    public delegate void OnSettingsChangedDelegate();
}
