using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHShell.UI.Classes;
using DataLoader;

internal sealed partial class SchemeSynchronizer
{
	/// <summary>
	/// Turns the server's file list into the files to synchronize: the known files become items (schemes with
	/// their linked files, maps, reports), and the schemes' dates are read from the schemes themselves.
	/// </summary>
	/// <param name="task">The server's answer to the file list request.</param>
	private SyncSelection ProcessFileList(Task<GetFileListResult> task)
	{
		ResponseFileItem[] serverFiles = task.Result.Items ?? new ResponseFileItem[0];
		var filter = new SyncFileFilter
		{
			Owner = this,
			serverFileMap = new Dictionary<SyncFileItem, ResponseFileItem>(),
			serverFiles = serverFiles
		};

		List<SyncFileItem> items = serverFiles.Where(filter.IsKnownFile).Select(filter.CreateSyncFileItem).Where(item => item != null).ToList();

		if (filter.serverFileMap.Any())
			Download(filter.serverFileMap);

		return new SyncSelection { SyncFiles = items, Rights = m_Loader.Capabilities };
	}
}
