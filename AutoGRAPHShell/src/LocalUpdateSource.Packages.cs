using System.IO;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

/// <summary>
/// The package sizes and dates of an update source on disk (neither copy held them).
/// </summary>
internal sealed partial class LocalUpdateSource
{
	/// <summary>
	/// Takes each package's size and date from its file; a package whose file is missing keeps the error.
	/// </summary>
	internal override void ApplyPackages(VersionApplicationPackage[] packages)
	{
		foreach (VersionApplicationPackage package in packages)
		{
			FileInfo file = new FileInfo(GetFilePath(package.href));
			if (!file.Exists)
			{
				package.RemoteFileError = new FileNotFoundException(null, file.FullName);
				continue;
			}
			package.Length = (int)file.Length;
			package.LastModified = file.LastWriteTime;
		}
	}
}
