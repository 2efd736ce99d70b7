/*
 * Holds one device's transfer display data: identity copied from a ServerDeviceItem, byte counters
 * with KiB views, loader state and progress. The last file name is shown as a dotted label of
 * three two-character groups. The constructor removes dots and reverses the group order before the
 * setter formats it.
 */
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using System;
using System.IO;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public sealed partial class PDeviceItem
	{
		internal Guid ID;

		public int Serial { get; set; }

		public string GroupName { get; private set; }
		public string Name { get; private set; }

		private string _LastFileName;
		public string LastFileName
		{
			get { return _LastFileName; }
			set
			{
				// A null value counts as empty. A result shorter than six characters is ignored,
				// so the previous label stays. Extension stripping runs before dots are removed,
				// so "12.34.56" loses ".56" and becomes "1234", which is too short.
				var s = Path.GetFileNameWithoutExtension(value ?? "").Replace(".", "");
				if (!string.IsNullOrEmpty(s) && s.Length >= 6)
					_LastFileName = s.Substring(0, 2) + "." + s.Substring(2, 2) + "." + s.Substring(4, 2);
			}
		}

		public int LengthLocal { get; set; }

		public int Expected { get; set; }
		public int Recv { get; set; }
		/// <summary>
		/// Dividing by 1024.0 keeps fractions, so 1536 bytes gives 1.5.
		/// </summary>
		public double RecvKB { get { return Recv / 1024.0; } }
		public int RecvTotal { get; set; }
		public double RecvTotalKB { get { return RecvTotal / 1024.0; } }


		public string Host { get; set; }

		public bool IsWaiting
		{
			get { return State == (int)LoaderState.WaitingForConnection; }
		}

		public int State { get; set; }

		public int Percent { get; set; }


		internal PDeviceItem(int serial, ServerDeviceItem from, string lastFileName, int lengthLocal)
		{
			Serial = serial;
			if (from != null)
			{
				ID = from.ID;
				Name = from.Name;
				GroupName = from.GroupName;
			}

			var s = lastFileName ?? "";
			if (!string.IsNullOrEmpty(s))
			{
				s = s.Replace(".", "");
				// Swaps the first and third groups: "12.34.56" becomes "123456", then "563412",
				// and the setter shows "56.34.12". A non-empty name shorter than six characters
				// after dot removal makes Substring throw.
				s = s.Substring(4, 2) + s.Substring(2, 2) + s.Substring(0, 2);
			}
			LastFileName = s;

			LengthLocal = lengthLocal;
		}
	}
}
