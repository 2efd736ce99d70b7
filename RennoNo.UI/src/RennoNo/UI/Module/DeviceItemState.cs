/*
 * Four states of a device item, from None to Ok.
 */
namespace RennoNo.UI.Module
{
	public enum DeviceItemState
	{
		None,
		Waiting,
		Failed,
		Ok
	}
}
