/*
 * Root of the update manifest: XmlSerializer maps the <application> element and its repeated
 * <package> children into Items.
 */
using System.Xml.Serialization;

namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
	[XmlRoot("application")]
	public sealed class VersionApplication
	{
		private VersionApplicationPackage[] packagesField;

		[XmlElement("package")]
		public VersionApplicationPackage[] Items
		{
			get
			{
				return this.packagesField;
			}
			set
			{
				this.packagesField = value;
			}
		}
	}
}
