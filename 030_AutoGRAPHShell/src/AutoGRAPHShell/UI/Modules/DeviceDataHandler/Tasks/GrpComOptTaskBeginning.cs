/*
 * Moves task-start settings between a TasksBeginningSettings object and this control. The
 * settings-set handler copies the start time and the task conditions from the UI into the object.
 * The settings-get handler fills the time editor and adds a condition container, rebuilt from the
 * stored conditions, to the scrolling panel. Both handlers do nothing for any other settings
 * object.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.Tasks;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
  public partial class GrpComOptTaskBeginning : AGInterfaces.UI.ModuleControl
  {
    /// <summary>
    /// Must be assigned before settings are loaded, because the load handler builds the container
    /// with it and translates the container through it.
    /// </summary>
    internal AGInterfaces.UI.IAutoGRAPHShell Shell;

    public GrpComOptTaskBeginning()
    {
      InitializeComponent();
      SetControlSettings += GrpComOptTaskBeginning_SetControlSettings;
      GetControlSettings += GrpComOptTaskBeginning_GetControlSettings;
    }

    private void GrpComOptTaskBeginning_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
    {
      var settings = e.SettingsObject as TasksBeginningSettings;
      if (settings == null)
        return;
      // An edit value that is not a TimeSpan is stored as null.
      settings.BeginningTime = _beginningTime.EditValue as TimeSpan?;
      var control = _scPanel.Controls.OfType<BasicTaskUC>().ToList();
      // Each task control overwrites BeginSettings, so only the last one found is kept.
      foreach (var basicTaskUC in control)
      {
        settings.BeginSettings = basicTaskUC.GetSettings();
      }
    }

    private void GrpComOptTaskBeginning_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
    {
      var settings = e.SettingsObject as TasksBeginningSettings;
      if (settings == null)
        return;
      _beginningTime.EditValue = settings.BeginningTime;
      // Conditions are joined with And, and the parameter list comes from the shell.
      var container = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.And, Shell, Guid.Empty, TasksExtenders.GetParametersList(Shell));
      container.Dock = DockStyle.Top;
      container.RestoreSettings(settings.BeginSettings);
      Shell.TranslateForm(container);
      _scPanel.Controls.Add(container);
    }
  }
}
