/*
 * Compares package versions numerically through System.Version, so 1.10 beats 1.9; a null local
 * gives false, a null remote true.
 */
using System;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

internal static class VersionExtensions
{
	internal static bool IsNewerThan(this VersionApplicationPackage remotePackage, VersionApplicationPackage localPackage)
	{
		if (localPackage == null)
		{
			return false;
		}
		return remotePackage == null || Version.Parse(remotePackage.Version).CompareTo(Version.Parse(localPackage.Version)) > 0;
	}
}
