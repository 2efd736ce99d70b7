/*
 * Writes shared files as raw bytes under the shell's user data folder, either directly or in a
 * numeric subfolder, and checks for them by the same path rules. When compression is enabled and a
 * compressor was given, LZNT1 compression is requested on the opened stream before the bytes go
 * in. A compression failure is only logged, and the write still happens.
 */
using FileCompressionResult = RennoNo.UI.Module.FileCompressorOperationResult;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using ServerProtocol.Universal;
using System.IO;

internal class CommonFileStore : ICommonFileProvider, ICommonFileSaver
{
    protected const string FolderName = "AutoGRAPHTacho";

    private readonly IFileCompressor fileCompressor;

    public CommonFileStore(IFileCompressor fileCompressor)
    {
        this.fileCompressor = fileCompressor;
    }

    #region ICommonFileProvider

    private AGInterfaces.IAutoGRAPHShell shell;
    public AGInterfaces.IAutoGRAPHShell Shell { get => shell; set => shell = value; }

    private bool compressFiles;
    public bool CompressFiles { get => compressFiles; set => compressFiles = value; }

    /// <summary>
    /// Empty when there is no shell or it has no user data folder; otherwise the user data folder
    /// joined with FolderName.
    /// </summary>
    protected string UserFolder => Shell?.UserDataFolder is null ? string.Empty : Path.Combine(Shell.UserDataFolder, FolderName);

    public void Save(ICommonFile file)
    {
        var commonDecivesFilesDirectory = UserFolder;
        // Only the last part of the name is kept, so "a/b/c.bin" is stored as "c.bin" directly in
        // the target folder.
        string filename = Path.GetFileName(file.Name);
        string filePath = Path.Combine(commonDecivesFilesDirectory, filename);

        // With an empty UserFolder no directory is created and the path is the bare file name.
        DirectoryInfo di = commonDecivesFilesDirectory.Length == 0 ? null : Directory.CreateDirectory(commonDecivesFilesDirectory);
        if (!CompressFiles || fileCompressor is null)
            File.WriteAllBytes(filePath, file.Content);
        else
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                // Compression is requested while the file is still empty, before the content is
                // written through the same stream; disposing the BinaryWriter also closes that
                // stream.
                CompressAndLog(stream);

                using (var bw = new BinaryWriter(stream))
                    bw.Write(file.Content);
            }
    }

    /// <summary>
    /// Same as Save(ICommonFile) but into a subfolder named by folderId, for example UserFolder\7
    /// for id 7; here the directory is always created.
    /// </summary>
    public void Save(int folderId, ICommonFile commonFile)
    {
        var commonDecivesFilesDirectory = Path.Combine(UserFolder, folderId.ToString());
        string filename = Path.GetFileName(commonFile.Name);
        string filePath = Path.Combine(commonDecivesFilesDirectory, filename);

        DirectoryInfo di = Directory.CreateDirectory(commonDecivesFilesDirectory);
        if (!CompressFiles || fileCompressor is null)
            File.WriteAllBytes(filePath, commonFile.Content);
        else
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                CompressAndLog(stream);

                using (var bw = new BinaryWriter(stream))
                    bw.Write(commonFile.Content);
            }
    }

    /// <summary>
    /// Uses the path rule of Save(ICommonFile), so it tells whether that overload already wrote
    /// this name; the overload below matches Save(int, ICommonFile) in the same way.
    /// </summary>
    public bool Exists(ICommonFile file)
    {
        var path = UserFolder; 
        string filename = Path.GetFileName(file.Name);
        return File.Exists(Path.Combine(path, filename));
    }

    public bool Exists(int deviceId, ICommonFile file)
    {
        var commonDecivesFilesDirectory = Path.Combine(UserFolder, deviceId.ToString());
        string filename = Path.GetFileName(file.Name);
        return File.Exists(Path.Combine(commonDecivesFilesDirectory, filename));
    }

    /// <summary>
    /// Any result other than Success, and any thrown exception, is logged through the shell's
    /// logger, or dropped when Shell is null; nothing reaches the caller.
    /// </summary>
    private void CompressAndLog(FileStream stream)
    {
        try
        {
            var compressionResult = fileCompressor.Compress(stream, FileCompressionType.Lznt1);

            switch (compressionResult)
            {
                case FileCompressionResult.Success: break;
                default:
                    {
                        var logger = Shell;
                        if (logger is null) break;
                        logger.Logger.LogError("Enabling file's NTFS compression FAILED: " + compressionResult.ToString());
                    }
                    break;
            }
        }
        catch (System.Exception exc)
        {
            var logger = Shell;
            if (logger is null) return;
            logger.Logger.LogError("Enabling file's NTFS compression FAILED ||| " + exc.Message, exc);
        }
    }
    #endregion
}
