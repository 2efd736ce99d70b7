/*
 * Connection state used by IOnlineDeviceProviderServer.InProgress: None, Loading or Failed.
 */
namespace RennoNo.UI.Module
{
	public enum LoaderState
	{
		None,
		Loading,
		Failed
	}
}
