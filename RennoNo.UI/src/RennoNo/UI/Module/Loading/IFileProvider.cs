/*
 * Maps devices, dates and file types onto files under DataPath, and reads, creates, appends to and
 * marks those files. GetFileName and GetFullFileName each accept either an IBinaryFile or a
 * device, date and FileType triple. GetDirectoryPath resolves a device folder, either by file type
 * or by the unsortedRequired flag. GetFileNames lists the names in a device directory for FileType
 * or RequestFileType values.
 */
using System;
using System.Collections.Generic;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
	public interface IFileProvider
	{
		/// <summary>
		/// Сжимать ли директории, файлы которых были загружены.
		/// </summary>
		bool CompressCompletedFiles { get; set; }
		/// <summary>
		/// Опрошен ли раздел в настройках.
		/// </summary>
		bool IsAvailable { get; }
		string DataPath { get; }

		/// <summary>
		/// withData stays false unless the caller passes true.
		/// </summary>
		BinaryFile GetFile(BinaryFile binaryFile, bool withData = false);

		BinaryFile GetFile(int deviceNumber, DateTime date, FileType fileType, bool withData = false);

		BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType);

		void CreateFile(BinaryFile binaryFile, bool rewriteOnly);
		void AppendFile(BinaryFile binaryFile);
		void SetAsBakFile(BinaryFile binaryFile);

		/// <summary>
		/// The params overloads take several file types in one call; the single-type overloads
		/// default includeInvalid to false, and two overloads omit it.
		/// </summary>
		IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params FileType[] fileTypes);
		IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params RequestFileType[] fileTypes);
		IEnumerable<string> GetFileNames(int deviceNumber, string directory, params FileType[] fileTypes);
		IEnumerable<string> GetFileNames(int deviceNumber, string directory, params RequestFileType[] fileTypes);
		IEnumerable<string> GetFileNames(int deviceNumber, FileType fileType, bool includeInvalid = false);
		IEnumerable<string> GetFileNames(int deviceNumber, RequestFileType fileType, bool includeInvalid = false);

		string GetDirectoryPath(int deviceNumber, bool unsortedRequired);
		string GetDirectoryPath(int deviceNumber, FileType fileType);

		string GetFileName(IBinaryFile binaryFile);
		string GetFileName(int deviceNumber, DateTime date, FileType fileType);

		string GetFullFileName(IBinaryFile binaryFile);
		string GetFullFileName(int deviceNumber, DateTime date, FileType fileType);
	}
}
