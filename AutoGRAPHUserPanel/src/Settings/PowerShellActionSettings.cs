/*
 * Button action holding a PowerShell script and a synchronous-execution flag.
 */
namespace AutoGRAPHUserPanel.Settings
{
	public class PowerShellActionSettings : ActionSettingsBase
	{
		public string Script { get; set; }
		public bool SynchronousExecution { get; set; }
	}
}
