/*
 * Writes a byte buffer to a file, either synchronously or with an asynchronous write, creating the
 * missing folder first. When access is refused and tryUAC is true, both paths hand the write to
 * UACOperations and rethrow only if it reports an error; a null buffer writes nothing.
 */
using System;
using System.IO;
using AutoGRAPHShell.Classes;

namespace AGInterfaces.UI;

public static class FileExtenders
{
    public static void WriteAsync(this byte[] buff, string fileName, Action<FileInfo> afterWriteHandler = null, bool tryUAC = true)
    {
        if (buff == null)
            return;
        // Only opening the file and starting the write happen here, so only their errors reach
        // this catch; errors from finishing the write are raised in the callback.
        try
        {
            buff.WriteDirectAsync(fileName, afterWriteHandler);
        }
        catch (UnauthorizedAccessException)
        {
            if (!tryUAC)
                throw;
                
            // перезапуск с повышенными правами
            if (UACOperations.Write(fileName, buff, afterWriteHandler) == UACResult.Error)
                throw;
        }
    }

    private static void WriteDirectAsync(this byte[] buff, string fileName, Action<FileInfo> afterWriteHandler)
    {
        var dirName = Path.GetDirectoryName(fileName);
        if (!string.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
            Directory.CreateDirectory(dirName);
            
        // FileMode.Create replaces an existing file, and ReadWrite sharing lets others read or
        // write it while the write is pending.
        var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, bufferSize: 4096, useAsync: true);
        fs.BeginWrite(buff, 0, buff.Length, asyncResult =>
        {
            var stream = (FileStream)asyncResult.AsyncState;
            try
            {
                fs.EndWrite(asyncResult);
            }
            finally
            {
                stream.Close();
            }
            // Runs only when EndWrite succeeded and after the file is closed, so the handler sees
            // the final length.
            afterWriteHandler?.Invoke(new FileInfo(fileName));
        }, fs);
    }

    public static void Write(this byte[] buff, string fileName, bool tryUAC = true)
    {
        if (buff == null) 
            return;
        try
        {
            buff.WriteDirect(fileName);
        }
        catch (UnauthorizedAccessException)
        {
            if (!tryUAC)
                throw;
                
            // перезапуск с повышенными правами
            if (UACOperations.Write(fileName, buff, null) == UACResult.Error)
                throw;
        }
    }
    
    private static void WriteDirect(this byte[] buff, string fileName)
    {
        var dirName = Path.GetDirectoryName(fileName);
        if (!string.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
            Directory.CreateDirectory(dirName);
            
        using var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Delete, bufferSize: 4096, useAsync: true);
        fs.Write(buff, 0, buff.Length);
    }
}
