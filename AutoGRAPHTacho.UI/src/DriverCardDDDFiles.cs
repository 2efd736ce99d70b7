using System.Collections.Generic;

namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// The driver card files the panel has read, with the folder they were read from.
	/// </summary>
	public class DriverCardDDDFiles : List<DFileInfo>
	{
		public string PreviousDirectory { get; private set; }

		public DriverCardDDDFiles(DFileInfo[] rows, string previousDirectory)
			: base(rows)
		{
			PreviousDirectory = previousDirectory;
		}
	}
}
