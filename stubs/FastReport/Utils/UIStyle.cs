// Stand-in for FastReport (reporting engine): the look of the engine's windows.
namespace FastReport.Utils
{
    public enum UIStyle { VisualStudio2005, Office2003, Office2007Blue, Office2007Silver, Office2007Black, VistaGlass }
}
