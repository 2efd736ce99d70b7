/*
 * Button action holding an application path and its argument string.
 */
namespace AutoGRAPHUserPanel.Settings
{
	public class ApplicationActionSettings : ActionSettingsBase
	{
		public string ApplicationPath { get; set; }

		public string Arguments { get; set; }
	}
}
