/*
 * Empty root type for the action a toolbar button runs.
 */
namespace AutoGRAPHUserPanel.Settings
{
	public abstract class ActionSettingsBase
	{
	}
}
