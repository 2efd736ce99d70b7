/*
 * Root object for XML deserialization of an <application> element, whose repeated <package>
 * children fill the Items array.
 */
using System.Xml.Serialization;

namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
	[XmlRoot("application")]
	public sealed class VersionApplication
	{
		private VersionApplicationPackage[] items;

		[XmlElement("package")]
		public VersionApplicationPackage[] Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public VersionApplication()
		{
		}
	}
}
