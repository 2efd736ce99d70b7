/*
 * Handle receives a loaded BinaryFile and a rewriteOnly flag.
 */
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
	public interface ILoadedFileHandler
	{
		void Handle(BinaryFile loadedFile, bool rewriteOnly);
	}
}
