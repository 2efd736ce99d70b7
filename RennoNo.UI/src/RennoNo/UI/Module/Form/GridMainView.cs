/*
 * Main grid view choices; WinExplorer is the same value as WinExplorerView.
 */
namespace RennoNo.UI.Module.Form
{
	public enum GridMainView
	{
		WinExplorerView,
		GridView,
		WinExplorer = WinExplorerView
	}
}
