// Stand-in for FastReport (reporting engine): the preview window's buttons.
namespace FastReport
{
    [System.Flags]
    public enum PreviewButtons
    {
        None = 0, Print = 1, Open = 2, Save = 4, Email = 8, Find = 16, Zoom = 32, Outline = 64, PageSetup = 128, Edit = 256,
        Watermark = 512, Navigator = 1024, Close = 2048, All = 4095
    }
}
