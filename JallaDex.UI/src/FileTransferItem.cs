/*
 * Tracks one server file's transfer: its date, name, size, progress, status image and Stage,
 * copied from a ServerFileItem along with an owner, a transfer id and a list of pending names.
 * Helper methods create or delete marker files in a local folder. BuildFileName derives each
 * marker's name from the item name, extensions read from ResourceStringTable and, for most
 * markers, the transfer id. Every such path first goes through CombineInFolder, which throws when
 * the name resolves outside the given folder.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using JallaDex.UI;

#region ServerFile
class FileTransferItem
{
    #region Var
    private DateTime _dt = new DateTime();
    private string _name = string.Empty;
    /// <summary>
    /// Holds the size in units of 1024*1024 source units, as converted by the constructor, not the
    /// raw ServerFileItem length.
    /// </summary>
    private double _length = 0;
    private int _progress = 0;
    private Image _imagestatus = null;
    private Stage _status;
    internal string SourceUrl = string.Empty;
    internal ToggleState owner;
    internal SegmentKind mode;
    internal ProgressWorker node;
    internal string errorMessage;
    /// <summary>
    /// May be null; HasPendingNames treats null the same as an empty array.
    /// </summary>
    internal string[] pendingNames;
    internal Guid transferId;
    internal const string DeleteExtension = ".del";
    internal const string AddExtension = ".add";
    #endregion
    #region Proppertise
    public DateTime DT { get => _dt; set => _dt = value; }
    public string Name { get => _name; set => _name = value; }
    public double Length { get => _length; set => _length = value; }
    public int Progress { get => _progress; set => _progress = value; }
    public Image imageStatus { get => _imagestatus; set => _imagestatus = value; }
    public Stage status { get => _status; set => _status = value; }
    #endregion
    internal FileTransferItem(ToggleState owner, ServerFileItem sfi, Stage status, string[] listexcept, Guid GUID)
    {
        this.DT = sfi.DT;
        this.owner = owner;
        this.SourceUrl = sfi.Url;
        // Casting to double before dividing keeps the fraction: a length of 1572864 becomes 1.5
        // rather than 1.
        this.Length = (double)sfi.Length / 1024 / 1024;
        this.status = status;
        this.errorMessage = string.Empty;
        this.pendingNames = listexcept;
        this.transferId = GUID;
        this.node = null;
        this.Progress = 0;
        this.mode = default(SegmentKind);
        this.Name = sfi.Name;
    }
    #region Tools
    private static string CombineInFolder(string folder, string fileName)
    {
        string path = System.IO.Path.Combine(folder, fileName);
        // An empty folder resolves to the current directory. Trailing separators are trimmed and
        // exactly one is appended, so for folder "C:\data" a path under "C:\database" fails the
        // prefix test.
        string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
            .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
            + System.IO.Path.DirectorySeparatorChar;
        // The comparison ignores case, so "C:\DATA\x" passes for folder "C:\data".
        if (!System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
            throw new UnauthorizedAccessException();
        return path;
    }
    internal bool DeleteLocalFiles(string folder)
    {
        int iCountTest = 0;
        // The id-prefixed name is tried first, then the bare name. If transferId is Guid.Empty
        // both names are the same file, so at most one delete happens.
        string TestFile = CombineInFolder(folder, BuildFileName(transferId, Name, false));
        if (File.Exists(TestFile) == true)
        {
            File.Delete(TestFile);
            iCountTest++;
        }
        TestFile = CombineInFolder(folder, BuildFileName(Guid.Empty, Name, false));
        if (File.Exists(TestFile) == true)
        {
            File.Delete(TestFile);
            iCountTest++;
        }
        // True only when both files existed and were deleted; one or none gives false.
        return (iCountTest > 1);
    }
    internal bool CreateLocalFiles(string folder)
    {
        int iCountTest = 0;
        string TestFile = CombineInFolder(folder, BuildFileName(transferId, Name, false));
        if (File.Exists(TestFile) == false)
        {
            File.Create(TestFile).Close();
            iCountTest++;
        }
        TestFile = CombineInFolder(folder, BuildFileName(Guid.Empty, Name, false));
        if (File.Exists(TestFile) == false)
        {
            File.Create(TestFile).Close();
            iCountTest++;
        }
        // True only when both files were created. If transferId is Guid.Empty, the second check
        // sees the file just created, so the result is false.
        return (iCountTest > 1);
    }
    internal bool DeleteFileIfExists(string folder)
    {
        string FileDele = CombineInFolder(folder, BuildFileName(transferId, Name, true));
        if (File.Exists(FileDele))
        {
            File.Delete(FileDele);
            return true;
        }
        return false;
    }
    internal bool CreateFileIfMissing(string folder)
    {
        string FileDele = CombineInFolder(folder, BuildFileName(transferId, Name, true));
        if (File.Exists(FileDele))
        {
            // An existing file is left untouched and reported as false.
            return false;
        }
        File.Create(FileDele).Close();
        return true;
    }
    internal bool DeleteMetadataFile(string folder)
    {
        // Unlike the other markers, this name carries no transfer-id prefix.
        string FileDele = CombineInFolder(folder, System.IO.Path.ChangeExtension(Name, ResourceStringTable.GetString(18500)));
        if (File.Exists(FileDele))
        {
            File.Delete(FileDele);
            return true;
        }
        return false;
    }
    internal bool SetStatus(Stage newstatus)
    {
        if (status == newstatus)
            return false;
        status = newstatus;
        return true;
    }
    internal bool IsInProgress()
    {
        // Any stage other than Idle or Completed counts as in progress.
        if (status != Stage.Idle && status != Stage.Completed)
            return true;
        return false;
    }
    internal bool HasPendingNames()
    {
        if (pendingNames == null) return false;
        return pendingNames.Length > 0;
    }
    internal static string BuildFileName(Guid id, string name, bool check)
    {
        // When check is true the result always uses the id format, even for Guid.Empty. When check
        // is false the id format is used only for a non-empty id.
        if (check)
        {
            return string.Format(ResourceStringTable.GetString(18499), id.ToString(), Path.ChangeExtension(name, ResourceStringTable.GetString(18507)));
        }
        else
        {
            if (id != Guid.Empty)
                return string.Format(ResourceStringTable.GetString(18499), id.ToString(), Path.ChangeExtension(name, ResourceStringTable.GetString(18518)));
            return Path.ChangeExtension(name, ResourceStringTable.GetString(18518));
        }
    }
    #endregion
}
#endregion
