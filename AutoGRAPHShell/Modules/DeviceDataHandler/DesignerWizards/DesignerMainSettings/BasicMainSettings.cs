using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Settings of the first page of a designer wizard (the settings of each kind of page derive from it).
    /// </summary>
    [Serializable]
    public class BasicMainSettings
    {
    }
}
