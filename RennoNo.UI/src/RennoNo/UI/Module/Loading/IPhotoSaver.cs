/*
 * Save takes a PhotoInfo and returns a bool result.
 */
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading
{
	public interface IPhotoSaver
	{
		bool Save(PhotoInfo photoInfo);
	}
}
