/*
 * Compares package versions: true only when the first package's version is strictly greater than
 * the second's. A null remote package gives false, and a null local package gives true.
 */
using System;

internal static class PackageVersionExtensions
{
	internal static bool IsNewerVersionThan(this AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage package, AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage remoteBaseApplicationPackage)
	{
		if (remoteBaseApplicationPackage == null)
		{
			return false;
		}
		if (package == null)
		{
			return true;
		}
		return System.Version.Parse(package.Version).CompareTo(System.Version.Parse(remoteBaseApplicationPackage.Version)) > 0;
	}
}
