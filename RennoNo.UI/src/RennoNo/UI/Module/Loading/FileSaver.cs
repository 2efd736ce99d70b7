/*
 * Writes a downloaded file through the provider, creating it or appending to it.
 */
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
	public class FileSaver : ILoadedFileHandler
	{
		private readonly IFileProvider fileSaver;

		public FileSaver(IFileProvider fileProvider)
		{
			fileSaver = fileProvider;
		}

		public void Handle(BinaryFile loadedFile, bool rewriteOnly)
		{			
			// Equal lengths mean the whole file arrived at once; otherwise the data is appended as
			// a part.
			if (loadedFile.BinaryData.Length == loadedFile.SizeOnServer)
				fileSaver.CreateFile(loadedFile, rewriteOnly);
			else
				fileSaver.AppendFile(loadedFile);
		}
	}
}
