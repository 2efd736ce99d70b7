/*
 * Keeps the updater's shared names (application, install folder, manifest and three package file
 * names), decoded once when the type initializes, next to four fixed depth levels.
 */
namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
	public class UpdaterConsts
	{
		internal static readonly string ApplicationName;

		internal static readonly string InstallFolder;

		internal static readonly string ManifestFileName;

		internal static readonly string[] PackageFileNames;

		internal const int DepthFour = 4;

		internal const int DepthThree = 3;

		internal const int DepthTwo = 2;

		internal const int DepthOne = 1;

		/// <summary>
		/// Runs once before any static field is first read, so callers never see these names unset;
		/// the depth constants are compiled in and need no initialization.
		/// </summary>
		static UpdaterConsts()
		{
			ApplicationName = global::StringResolver.Decode("", 58142);
			InstallFolder = global::StringResolver.Decode("", 61736);
			ManifestFileName = global::StringResolver.Decode("", 62397);
			PackageFileNames = new string[3] {
				global::StringResolver.Decode("", 63024),
				global::StringResolver.Decode("", 63277),
				global::StringResolver.Decode("", 63528)
			};
		}

		public UpdaterConsts()
		{
		}
	}
}
