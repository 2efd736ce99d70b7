using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Sorting
{
	/// <summary>
	/// Интерфейс для определения типов файлов, которые сформировал загрузчик, и которые берутся из папки unsorted,
	/// а не из папки с номером устройства.
	/// </summary>
	public interface ISortTypeController
	{
		/// <summary>
		/// File types built by the loader that are read from the unsorted folder.
		/// </summary>
		FileType[] SortingFileTypes { get; }
		/// <summary>
		/// The three overloads should give the same answer for the same type.
		/// </summary>
		bool ShouldBeSorted(RequestFileType fileType);
		bool ShouldBeSorted(FileType fileType);
		bool ShouldBeSorted(string fileExtension);
	}
}
