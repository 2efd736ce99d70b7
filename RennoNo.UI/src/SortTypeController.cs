/*
 * Treats Tacho as the only type to sort, whether it arrives as a request type, a file type or an
 * extension. SortingFileTypes returns the shared static array itself.
 */
using RennoNo.UI.Module.Sorting;
using ServerProtocol;
using ServerProtocol.Structure;

internal class SortTypeController : ISortTypeController
{
    protected static FileType[] DefaultSortableTypes = new FileType[] { FileType.Tacho };

    public FileType[] SortingFileTypes
    {
        get { return DefaultSortableTypes; }
    }

    public bool ShouldBeSorted(RequestFileType type)
    {
        return type == RequestFileType.Tacho;
    }

    public bool ShouldBeSorted(FileType type)
    {
        return type == FileType.Tacho;
    }

    public bool ShouldBeSorted(string extension)
    {
        // The extension is lowercased before the comparison, so it must not be null.
        return extension.ToLower().Equals(FileType.Tacho.ToFileExtension());
    }
}
