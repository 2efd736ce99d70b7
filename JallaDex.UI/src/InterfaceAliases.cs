// The part's files import both AGInterfaces and AGInterfaces.UI, which hold these names twice (the UI ones derive
// from the non-UI ones). The part works with the fuller UI types; a file that means the non-UI one names it in full.
global using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
global using IAutoGRAPHModule = AGInterfaces.UI.IAutoGRAPHModule;
global using ImageProperties = AGInterfaces.UI.ImageProperties;
