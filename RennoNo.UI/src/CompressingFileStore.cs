/*
 * Writes ICommonFile contents into FolderPath, either directly or into a per-trip subfolder, and
 * checks whether a file has already been stored there. When CompressFiles is set and a compressor
 * was supplied, the open output stream is first handed to the compressor with LZNT1, and the bytes
 * are then written through that stream; otherwise File.WriteAllBytes is used. Compressor failures
 * are only logged, so the file is written either way.
 */
using AGInterfaces;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using ServerProtocol.Universal;
using System;
using System.IO;

internal class CompressingFileStore : ICommonFileProvider, ICommonFileSaver
{
    protected const string DefaultFolderName = "AutoGRAPHTacho";

    public IAutoGRAPHShell Shell { get; set; }

    public bool CompressFiles { get; set; }

    public string FolderPath { get; set; }

    private readonly IFileCompressor fileCompressor;

    public CompressingFileStore(IFileCompressor fileCompressor)
    {
        this.fileCompressor = fileCompressor;
    }

    public void Save(ICommonFile file)
    {
        string path = this.FolderPath;
        // Path.GetFileName drops any directory part of the name, so every file lands directly in
        // the target folder.
        string name = Path.GetFileName(file.Name);
        string fileName = Path.Combine(path, name);
        // CreateDirectory does nothing if the folder already exists, and it must run before the
        // stream is opened.
        var dir = Directory.CreateDirectory(path);

        if (CompressFiles && fileCompressor != null)
        {
            // FileMode.Create truncates an existing file of the same name.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                // The compressor gets the stream before any content is written to it.
                CompressFile(fs);
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    writer.Write(file.Content);
                }
            }
        }
        else
        {
            File.WriteAllBytes(fileName, file.Content);
        }
    }

    public void Save(int tripId, ICommonFile file)
    {
        // The trip id is padded to five digits, so trip 42 goes into the subfolder "00042".
        string path = Path.Combine(this.FolderPath, tripId.ToString("00000"));
        string name = Path.GetFileName(file.Name);
        string fileName = Path.Combine(path, name);
        var dir = Directory.CreateDirectory(path);

        if (CompressFiles && fileCompressor != null)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                CompressFile(fs);
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    writer.Write(file.Content);
                }
            }
        }
        else
        {
            File.WriteAllBytes(fileName, file.Content);
        }
    }

    /// <summary>
    /// Builds the same path as Save, without creating any folder.
    /// </summary>
    public bool Exists(ICommonFile file)
    {
        string path = this.FolderPath;
        string name = Path.GetFileName(file.Name);
        return File.Exists(Path.Combine(path, name));
    }

    public bool Exists(int tripId, ICommonFile file)
    {
        string path = Path.Combine(this.FolderPath, tripId.ToString("00000"));
        string name = Path.GetFileName(file.Name);
        return File.Exists(Path.Combine(path, name));
    }

    #region Private

    private void CompressFile(FileStream stream)
    {
        try
        {
            int resultCode = fileCompressor.Compress(stream, FileCompressionType.Lznt1);
            if (resultCode != 0)
            {
                // With no Shell set, the error is dropped without a log entry.
                Shell?.Logger.LogError(FileSizeLogMessageTranslator.fileCompressionError + resultCode.ToString());
            }
        }
        catch (Exception ex)
        {
            Shell?.Logger.LogError(FileSizeLogMessageTranslator.fileCompressionException + ex.Message, ex);
        }
    }

    #endregion Private
}
