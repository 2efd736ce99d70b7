/*
 * Adds to photo saving an Exists check for a PhotoInfo.
 */
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading
{
	public interface IPhotoProvider : IPhotoSaver
	{
		bool Exists(PhotoInfo photoInfo);
	}
}
