/*
 * Holds the auto-updater's static settings: a URL and file names assigned in the static
 * constructor, a set of backup entries, and fixed limits for retries and download threads.
 */
namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
	public class UpdaterConsts
	{
		internal static readonly string BaseUrl;

		internal static readonly string VersionFileName;

		internal static readonly string ManifestFileName;

		internal static readonly string[] BackupFileNames;

		/// <summary>
		/// These const values are compiled into the code that reads them, so callers in other
		/// assemblies must be rebuilt after a change; the static readonly fields above are read at
		/// run time.
		/// </summary>
		internal const int RetryLimit = 4;

		internal const int RetryDelayStep = 3;

		internal const int MaxDownloadThreads = 2;

		internal const int MinDownloadThreads = 1;

		public UpdaterConsts()
		{
		}

		static UpdaterConsts()
		{
			UpdaterConsts.BaseUrl = "";
			UpdaterConsts.VersionFileName = "";
			UpdaterConsts.ManifestFileName = "";
			UpdaterConsts.BackupFileNames = new string[] { "keyConnect|0", "keyConnect|40", "keyConnect|100" };
		}
	}
}
