/*
 * Holds the files chosen for synchronization together with the user's rights.
 */
using DataLoader;
using System.Collections.Generic;
using AutoGRAPHShell.UI.Classes;

internal sealed class SyncSelectionState
{
	public IEnumerable<SyncFileItem> SelectedFiles { get; set; }

	public UserRights Rights { get; set; }
}
