// The part's files name the shell interfaces without their namespace; in this UI part they are the UI contract's.
global using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
