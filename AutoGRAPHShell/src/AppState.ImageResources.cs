using AutoGRAPHShell.UI;

/// <summary>
/// 030's code reaches the main window's images, fonts and languages as AppStartup.ImageResources; 031's names it
/// AppState.MainWindow (e.g. 030's ImageResources.cts() is 031's MainWindow.GetLanguageNames()).
/// </summary>
internal static partial class AppState
{
    internal static MainForm ImageResources => MainWindow;
}
