/*
 * Stores a ServerInfo object as XML in an NTFS alternate data stream attached to a file, reads it
 * back, and computes a lowercase hex SHA-1 digest of a file's contents. Saving serializes into
 * memory before the stream is opened. Save and load log any exception instead of throwing, and
 * load returns null both when the stream is absent and when reading fails. The hash method reuses
 * one static SHA1 instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

using DataLoader;

using Trinet.Core.IO.Ntfs;

#region DeviceInfoExtenders

internal static class AlternateStreamExtensions
{
	/// <summary>
	/// Shared by every ComputeFileHash call rather than created per call.
	/// </summary>
	private static readonly SHA1 sha1 = SHA1.Create();

	internal static void SaveServerInfo(this FileInfo file, ServerInfo serverInfo)
	{
		try
		{
			byte[] buffer = (byte[])null;
			// The XML is built in memory first, so a serialization error reaches the catch before
			// the stream is created or truncated.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				new XmlSerializer(typeof(ServerInfo)).Serialize((Stream)memoryStream, (object)serverInfo);
				buffer = memoryStream.ToArray();
			}
			// FileMode.Create replaces earlier content of the named stream, so it holds only the
			// latest ServerInfo.
			using (FileStream fileStream = FileSystem.GetAlternateDataStream((FileSystemInfo)file, SchemeSynchronizer.DefaultLocalFolder, FileMode.Create).OpenWrite())
			{
				fileStream.Write(buffer, 0, buffer.Length);
				fileStream.Close();
			}
		}
		catch (Exception ex)
		{
			AutoGRAPHShell.Classes.GlobalSettings.LogError("SerializeToStream method from DeviceInfoExtenders protected class fault !", ex);
		}
	}

	internal static ServerInfo LoadServerInfo(this FileInfo file)
	{
		try
		{
			AlternateDataStreamInfo alternateDataStream = FileSystem.GetAlternateDataStream((FileSystemInfo)file, SchemeSynchronizer.DefaultLocalFolder);
			// A missing stream gives the same null as a failed read, so callers cannot tell the
			// two apart.
			if (alternateDataStream == (AlternateDataStreamInfo)null || !alternateDataStream.Exists)
			{
				return (ServerInfo)null;
			}
			using (FileStream fileStream = alternateDataStream.OpenRead())
				return new XmlSerializer(typeof(ServerInfo)).Deserialize((Stream)fileStream) as ServerInfo;
		}
		catch (Exception ex)
		{
			AutoGRAPHShell.Classes.GlobalSettings.LogError("DeserializeToServerInfo method from DeviceInfoExtenders protected class fault !", ex);
			return (ServerInfo)null;
		}
	}

	internal static string ComputeFileHash(this string fileName)
	{
		// FileShare.ReadWrite lets the file be hashed while another handle has it open for
		// writing; open errors propagate to the caller.
		using (FileStream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
			byte[] hash = sha1.ComputeHash((Stream)inputStream);
			// Each byte becomes two lowercase hex digits, so bytes 0x0A, 0xFF give "0aff" and a
			// 20-byte digest gives 40 characters.
			return string.Concat(hash.Select<byte, string>((Func<byte, string>)(d => d.ToString("x2"))));
		}
	}
}

#endregion
