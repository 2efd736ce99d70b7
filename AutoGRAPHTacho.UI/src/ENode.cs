/*
 * Holds view models for the tachograph UI. ENode is a group or device node built from a
 * GroupOrElementInfo, carrying its server file list, and PlaceItem turns a tachograph place record
 * into display values.
 */
using AGInterfaces;
using DataLoader;
using System;
using System.Linq;
namespace AutoGRAPHTacho.UI
{
	public class ENode
	{
		public Guid ID { get; private set; }
		public Guid ParentID { get; private set; }
		public string Name { get; private set; }
		public int State { get; set; }
		public int? Serial { get; private set; }
		public bool IsDownload { get; set; }
		public bool IsRequest { get; set; }
		public int ImageIndex { get; set; }
		public DateTime? LastUnsentCommand { get; set; }
		public IServerLoader viaLoader;
		public string LastFile
		{
			get
			{
				// An empty string stands in when no file list is set or the list is empty.
				if (Files == null || !Files.Any<ResponseFileItem>()) return "";
				// Each item is cast to GetFileItem, so any other ResponseFileItem type throws; the
				// newest Modified time is shown in local time as day.month.year hours:minutes.
				return ((GetFileItem)Files.OrderByDescending((ResponseFileItem p) => ((GetFileItem)p).Modified).First()).Modified.ToLocalTime().ToString("dd.MM.yyyy HH:mm");
			}
		}
		/// <summary>
		/// Files stays null until it is assigned, and GetServerFileItems swaps in an empty array
		/// then.
		/// </summary>
		public ResponseFileItem[] Files = null;
		/// <summary>The node's files on the server (none when not listed).</summary>
		public ResponseFileItem[] GetServerFileItems() => Files ?? new ResponseFileItem[0];
		public ENode(GroupOrElementInfo from, int? serial)
		{
			ID = from.GUID;
			// A node without a parent gets Guid.Empty, which marks it as a root.
			ParentID = from.Parent != null ? from.Parent.GUID : Guid.Empty;
			Serial = serial;
			Name = from.Name;
			// Only device nodes start with State 2, and groups keep 0.
			if (from.Type == GroupNodeType.Device) State = 2;
		}
	}
	public class PlaceItem
	{
		public DateTime? DT { get; set; }
		public string Location { get; set; }
		public string Event { get; set; }
		public int Odometer { get; set; }
		/// <summary>
		/// Event and Location hold the ToString text of DailyWorkPeriod and Country.
		/// </summary>
		public PlaceItem(Tachograph.TA_Place p)
		{
			DT = p.DT;
			Event = p.DailyWorkPeriod.ToString();
			Location = p.Country.ToString();
			Odometer = p.Odometer;
		}
	}
}
