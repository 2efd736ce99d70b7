/*
 * Holds one map export's file name, shell, output stream, open flag, status text and creation
 * time; the constructor sets only the name and shell.
 */
using AGInterfaces;
using System.IO;

internal class MapExportJob
{
	internal string FileName;
	internal IAutoGRAPHShell Shell;
	internal Stream OutputStream;
	internal bool IsOpen;
	internal string Status = string.Empty;
	internal global::System.DateTime CreatedAt = global::System.DateTime.Now;
	internal MapExportJob(string fileName, IAutoGRAPHShell shell)
	{
		FileName = fileName;
		Shell = shell;
	}
}
