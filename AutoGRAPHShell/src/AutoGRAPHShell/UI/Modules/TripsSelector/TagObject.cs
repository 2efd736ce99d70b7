using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	/// <summary>
	/// Pairs a parameter description with a fixed-column description, for use as a tag object.
	/// </summary>
	public class TagObject
	{
		public DevPrmInfo devPrmInfo;
		public AGFixedColumnInfo agFixedColumnInfo;

		public TagObject(DevPrmInfo devPrmInfo, AGFixedColumnInfo agFixedColumnInfo)
		{
			this.devPrmInfo = devPrmInfo;
			this.agFixedColumnInfo = agFixedColumnInfo;
		}
	}
}
