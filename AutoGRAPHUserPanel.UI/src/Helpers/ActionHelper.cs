using AutoGRAPHUserPanel.Settings;

namespace AutoGRAPHUserPanel.UI.Helpers {
    public static class ActionHelper {
        /// <summary>
        /// Builds the action the saved settings describe; null when there are none or of an unknown kind
        /// </summary>
        public static IAction CreateAction(ActionSettingsBase settings) {
            switch (settings) {
                case ApplicationActionSettings application:
                    return new ActionApplication {
                        ApplicationPath = application.ApplicationPath,
                        Arguments       = application.Arguments
                    };

                case PowerShellActionSettings powerShell:
                    return new ActionPowerShell {
                        Script               = powerShell.Script,
                        SynchronousExecution = powerShell.SynchronousExecution
                    };

                default:
                    return null;
            }
        }
    }
}
