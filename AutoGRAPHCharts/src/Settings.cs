/*
 * Defines the chart viewer's two settings types. Their constructors fix the defaults that
 * GetSettingsObject hands out in new instances.
 */
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHCharts
{
	public sealed class ChartViewerSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// Returns null on every read, as does Image.
		/// </summary>
		public string[] Descriptions { get => null; }
		public Image Image { get => null; }
		public VisibilityInfo[] arrayVisibilityInfo { get; set; }
		public int SplitterPosition { get; set; }
		public bool Collapsed { get; set; }
		public bool DependFDist { get; set; }
		public string[] Favorites { get; set; }
		public bool EnableFavorites { get; set; }
		public ChartViewerSettings()
		{
			Collapsed = false;
			SplitterPosition = -1;
			arrayVisibilityInfo = null;
			// An empty array, not null, so Favorites can be iterated without a null check.
			Favorites = new string[] { };
			EnableFavorites = false;
		}
	}
	public sealed class ModIndSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// An explicit implementation, so Descriptions is reachable only through an
		/// IAutoGRAPHSettings reference.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions => new string[] { "Appearance|Charts appearance|color icons statuses" };
		public bool UseBackColor { get; set; }
		public int BackColor { get; set; }
		public bool ShowIcons { get; set; }
		public bool ShowStates { get; set; }
		public bool ShowScrollbar { get; set; }
		public bool ColorsAutocorrection { get; set; }
		public bool AxisYFromZero { get; set; }
		public bool AggregatePoints { get; set; }
		public ModIndSettings()
		{
			UseBackColor = false;
			// Stored as a packed ARGB int, not a Color.
			BackColor = System.Drawing.Color.Black.ToArgb();
			ShowIcons = true;
			ShowStates = true;
			ShowScrollbar = false;
			ColorsAutocorrection = true;
			AxisYFromZero = true;
			AggregatePoints = false;
		}
	}
}
