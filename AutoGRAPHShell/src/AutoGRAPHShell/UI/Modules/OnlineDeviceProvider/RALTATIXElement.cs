/*
 * Summarizes the .bin files in two directories for one element: a server directory and a user
 * directory. The constructor takes the identity and serial from a GroupOrElementInfo.
 * UpdateFileStats then lists the top-level files in each directory and sets their counts, sizes in
 * MiB and the user directory's earliest write time.
 */
using System;
using System.IO;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public sealed class RALTATIXElement
	{
		public Guid ID { get; set; }
		
		public bool Checked { get; set; }

		public string Name { get; set; }
		
		public int Serial { get; set; }

		/// <summary>
		/// Count of files in ServerDirectory.
		/// </summary>
		public int SFiles { get; set; }
		/// <summary>
		/// MiB in ServerDirectory.
		/// </summary>
		public double SData { get; set; }

		/// <summary>
		/// These are the user directory's file count and MiB, the counterparts of SFiles and SData.
		/// </summary>
		public int UFiles { get; set; }
		public double UData { get; set; }

		/// <summary>
		/// Write time of the oldest file in user directory.
		/// </summary>
		public DateTime? ULast { get; set; }
		
		internal RALTATIXElement(AGInterfaces.GroupOrElementInfo from, int serial)
		{
			ID = from.GUID;
			Serial = serial;
			Name = from.Name;			
		}

		internal void UpdateFileStats(string srvDir, string usrDir)
		{

			// A missing directory gives an empty array, so all counts and sizes become zero and no
			// exception is raised.
			var srvInfo = Directory.Exists(srvDir) ? Directory.EnumerateFiles(srvDir, "*.bin", SearchOption.TopDirectoryOnly).Select(name => new FileInfo(name)).ToArray() : new FileInfo[] { };
			var usrInfo = Directory.Exists(usrDir) ? Directory.EnumerateFiles(usrDir, "*.bin", SearchOption.TopDirectoryOnly).Select(name => new FileInfo(name)).ToArray() : new FileInfo[] { };

			// Byte totals are divided by 1048576, so files totalling 3145728 bytes give 3.0.
			SData = (srvInfo.Any() ? srvInfo.Sum(f => f.Length) : 0) / (1024.0 * 1024.0);
			SFiles = srvInfo.Count();

			UData = (usrInfo.Any() ? usrInfo.Sum(f => (int)f.Length) : 0) / (1024.0 * 1024.0);
			UFiles = usrInfo.Count();

			// Sorts by LastWriteTime in ascending order and takes the first file, which is the
			// earliest. It is null when the user directory has no .bin files.
			ULast = usrInfo.Any() ? new DateTime?(usrInfo.OrderBy(f => f.LastWriteTime).First().LastWriteTime) : new DateTime?();
		}
	}
}
