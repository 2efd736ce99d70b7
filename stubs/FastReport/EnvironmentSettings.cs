// Stand-in for FastReport (reporting engine): the engine's settings for the program (report, designer, preview, e-mail) and its progress events.
using System;
using System.ComponentModel;

namespace FastReport
{
    public class EnvironmentSettings : Component
    {
        public ReportSettings ReportSettings { get; set; } = new ReportSettings();
        public Design.DesignerSettings DesignerSettings { get; set; } = new Design.DesignerSettings();
        public PreviewSettings PreviewSettings { get; set; } = new PreviewSettings();
        public Export.Email.EmailSettings EmailSettings { get; set; } = new Export.Email.EmailSettings();
        public Utils.UIStyle UIStyle { get; set; }

        public event ProgressEventHandler Progress;
        public event EventHandler StartProgress;
        public event EventHandler FinishProgress;
    }
}
