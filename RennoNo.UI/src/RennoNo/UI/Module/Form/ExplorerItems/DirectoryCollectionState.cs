/*
 * Directory collection load states; ContentsLoading equals Loading, so both compare equal.
 */
namespace RennoNo.UI.Module.Form.ExplorerItems
{
	public enum DirectoryCollectionState
	{
		NotLoaded,
		Loading,
		Loaded,
		ContentsLoading = Loading
	}
}
