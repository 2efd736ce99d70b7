namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
    // The module class hands the shell to its task sheets under other names than the sheets keep it
    // under (the two rewrites named it differently); each name below is the sheet's own field.

    public partial class ElmTaskComSheet
    {
        internal AGInterfaces.UI.IAutoGRAPHShell Shell { get => ShellHost; set => ShellHost = value; }
    }

    public partial class GrpComOptTaskBeginning
    {
        internal AGInterfaces.UI.IAutoGRAPHShell ShellHost { get => Shell; set => Shell = value; }
    }

    public partial class GrpComOptTaskViolations
    {
        internal AGInterfaces.UI.IAutoGRAPHShell Shell { get => autoGRAPHShell; set => autoGRAPHShell = value; }
    }
}

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class TaskEditor
    {
        internal AGInterfaces.UI.IAutoGRAPHShell shell { set => AutoGraphShell = value; }
    }
}

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class RoutesListControl
    {
        internal AGInterfaces.IAutoGRAPHShell autoGRAPHShell { get => Shell; set => Shell = value; }
    }
}
