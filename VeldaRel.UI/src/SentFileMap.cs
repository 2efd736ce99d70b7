/*
 * Rows whose Type is "SentFile" load as SentFile, with no extra columns.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class SentFileMap : SubclassMap<SentFile> {
		public SentFileMap() {

			DiscriminatorValue("SentFile");
		}
	}
}
