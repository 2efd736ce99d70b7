// 030's files name the way a scheme is opened LaunchOptions; it is 031's SchemeOpenMode (AppStartup.StartModuleAsync is
// AppState.ImportSchemeAsync).
global using LaunchOptions = AutoGRAPHShell.SchemeOpenMode;
