// The shell's files import both AGInterfaces and AGInterfaces.UI, which hold these names twice (the UI
// ones derive from the non-UI ones). The shell works with the fuller UI types; a file that means the
// non-UI one names it in full (AGInterfaces.IAutoGRAPHShell, ...).
global using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
global using IAutoGRAPHModule = AGInterfaces.UI.IAutoGRAPHModule;
global using IViewer = AGInterfaces.UI.IViewer;
global using DevSwitchPrmStatusInfo = AGInterfaces.UI.DevSwitchPrmStatusInfo;
global using ITimeSpanSelector = AGInterfaces.UI.ITimeSpanSelector;
global using IViewersPlayer = AGInterfaces.UI.IViewersPlayer;
