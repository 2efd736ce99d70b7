/*
 * Compresses a file, given by name or as a FileStream, by the chosen type, returning an int.
 */
using System.IO;

namespace RennoNo.UI.Module
{
	public interface IFileCompressor
	{
		int Compress(string filename, FileCompressionType compressionType);
		int Compress(FileStream fileStream, FileCompressionType compressionType);
	}
}
