/// <summary>The main window's scheme commands, brought up to date before a module opens one of its windows.</summary>
internal static partial class AppState
{
    internal static readonly SchemeCommands ConsoleCommands = new SchemeCommands();

    internal sealed class SchemeCommands
    {
        /// <summary>Enables or disables the main window's scheme commands by the open scheme's state.</summary>
        internal void Do()
        {
            if (MainWindow != null && AppSettings?.CurrentScheme != null)
                MainWindow.UpdateSchemeCommandStates();
        }
    }
}
