/*
 * Carries one update step's outcome: a fixed result code, plus an error and manifest set
 * afterwards.
 */
using System;

internal sealed class UpdateState
{
	internal readonly UpdateResultCode Source;

	internal Exception Error;

	internal AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplication Application;

	internal UpdateState(UpdateResultCode source)
	{
		Source = source;
	}
}
