#region

using System.IO;
using Polenter.Serialization;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

#endregion

/// <summary>
/// Writes the module's stored objects (task snapshots, last data info, server lists) to files or streams and reads them
/// back, as SharpSerializer's binary or XML tree (the flag chooses binary).
/// </summary>
internal class SchemeStore
{
    private readonly IAutoGRAPHShell _shell;

    public SchemeStore(IAutoGRAPHShell shell)
    {
        _shell = shell;
    }

    public T jj<T>(Stream stream, bool binary)
    {
        return (T)new SharpSerializer(binary).Deserialize(stream);
    }

    /// <summary>The object stored in the file; default when there is no such file.</summary>
    public T jj<T>(string path, bool binary)
    {
        if (!File.Exists(path))
            return default(T);
        using (var stream = File.OpenRead(path))
            return jj<T>(stream, binary);
    }

    public void jj<T>(Stream stream, T value, bool binary)
    {
        new SharpSerializer(binary).Serialize(value, stream);
    }

    public void jj<T>(string path, T value, bool binary)
    {
        var folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder))
            Directory.CreateDirectory(folder);
        using (var stream = File.Create(path))
            jj(stream, value, binary);
    }

    public void Add<T>(string path, T value, bool binary)
    {
        jj(path, value, binary);
    }

    public T Get<T>(string path, bool binary)
    {
        return jj<T>(path, binary);
    }
}
