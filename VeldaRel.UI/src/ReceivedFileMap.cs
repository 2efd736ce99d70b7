/*
 * Rows whose Type is "ReceivedFile" load as ReceivedFile, with no extra columns.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class ReceivedFileMap : SubclassMap<ReceivedFile> {
		public ReceivedFileMap() {

			DiscriminatorValue("ReceivedFile");
		}
	}
}
