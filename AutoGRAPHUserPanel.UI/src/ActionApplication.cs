/*
 * Starts an external program, or opens an http, https or ftp link, through Process.Start when the
 * base class's Do calls ProtectedDo. Any exception is reported through OnError, which sets the
 * base's LastExecutionEndedWithErrors, and Completed is raised afterwards in every case. The
 * Process returned by Process.Start is not kept, and Stop and StopAsync do nothing.
 */
using System;
using System.Diagnostics;
using AutoGRAPHUserPanel.Settings;

namespace AutoGRAPHUserPanel.UI {
    public class ActionApplication: ActionBase {
        /// <summary>
        /// Path of application to run
        /// </summary>
        public string ApplicationPath { get; set; }

        /// <summary>
        /// Arguments of command line application
        /// </summary>
        public string Arguments { get; set; }

        public override void Stop() {
            return;
        }

        public override void StopAsync() {
            return;
        }

        public override ActionSettingsBase CreateActionSettings() {
            return new ApplicationActionSettings {
                ApplicationPath = ApplicationPath,
                Arguments       = Arguments
            };
        }

        protected override void ProtectedDo() {
            try {
                var startFile = ApplicationPath;

                // Links go through Uri instead of environment expansion; if TryCreate fails, the
                // raw text is passed on unchanged.
                if (StartWithLink(startFile)) {
                    if (Uri.TryCreate(startFile, UriKind.RelativeOrAbsolute, out Uri uri))
                        startFile = uri.ToString();
                } else {
                    // Non-link paths have variables expanded, so "%WINDIR%\notepad.exe" becomes
                    // the full Windows directory path.
                    startFile = Environment.ExpandEnvironmentVariables(ApplicationPath);
                }
                Process.Start(startFile, Arguments);
            } catch (Exception ex) {
                OnError(new UserPanelActionErrorEventArgs(ex.Message));
            } finally {
                // Runs after a caught error too, so listeners get Error first and then Completed.
                OnCompleted();
            }
        }

        /// <summary>
        /// Return true if path starts with http://, https:// or ftp://
        /// <param name="linkForCheck"> path for check </param>
        /// </summary>
        private static bool StartWithLink(string linkForCheck) {
            return linkForCheck.StartsWith($"{Uri.UriSchemeHttp}://", StringComparison.InvariantCultureIgnoreCase) ||
                   linkForCheck.StartsWith($"{Uri.UriSchemeHttps}://", StringComparison.InvariantCultureIgnoreCase) ||
                   linkForCheck.StartsWith($"{Uri.UriSchemeFtp}://", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
