using System;
using System.IO;
using System.Linq;
using Tachograph;

namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// A driver card's DDD file as the panel lists it: the driver, the file's date, its activity and the card id.
	/// A file that could not be read has no From and is not valid.
	/// </summary>
	public class DFileInfo
	{
		public DDDFile From { get; private set; }
		public string FileName { get; private set; }
		public string DriverName { get; private set; }
		public DateTime? FileDate { get; private set; }
		public string Activity { get; private set; }
		public string CardId { get; private set; }
		public bool IsValid { get { return From != null; } }

		public DFileInfo(DDDFile from, string noActivity)
		{
			From = from;
			if (from == null)
				return;
			FileName = from.FileName;
			// A card that names no driver is listed by its file's name.
			DriverName = string.IsNullOrEmpty(from.DriverName) ? Path.GetFileNameWithoutExtension(from.FileName) : from.DriverName;
			FileDate = from.Modified;
			CardId = from.ICC != null ? from.ICC.CardApprovalNumber : null;
			var days = Tacho.ExtendersPublic.CalculateActivities(from);
			Activity = days.Any() ? days.Min(d => d.DT).ToString("d") + " - " + days.Max(d => d.DT).ToString("d") : noActivity;
		}

		public override string ToString()
		{
			return DriverName ?? FileName ?? string.Empty;
		}
	}
}
