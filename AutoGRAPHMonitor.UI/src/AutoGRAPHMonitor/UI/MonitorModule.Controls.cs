using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHMonitor.UI
{
    public sealed partial class MonitorModule
    {
        /// <summary>
        /// The module's controls: its panel for the main window (the events; the monitoring's controller is made for it
        /// from the module's settings), its own sheets in the options window (templates, appearance, notification) and
        /// the device's rules sheet in the elements window. The notification sheet (ModIndNotify) binds an editor's
        /// property named by a hidden string, so it can't be made here: it is not offered.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shell, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
            {
                if (controller == null)
                    ApplyModuleSettings(shell);
                var panel = new MonitorPanel { shell = shell, monitor = this };
                panels = (panels ?? new MonitorPanel[0]).Concat(new[] { panel }).ToArray();
                return new ModuleControl[] { panel };
            }
            if (type == SettingsType.Individual && element == ElementType.Module)
                return new ModuleControl[]
                {
                    new ModIndSheet { LookUpItems = Variables },
                    new ModIndAppearance { ShellProvider = shell },
                };
            if (element == ElementType.Device && (type == SettingsType.Individual || type == SettingsType.IndividualElementSettings || type == SettingsType.IndividualElementSettingsType))
                return new ModuleControl[] { new ElmIndOptSheet { Shell = shell, LookUpItems = Variables } };
            return null;
        }
    }
}
