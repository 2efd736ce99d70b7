/*
 * Rows whose Type is "SentMessage" load as SentMessage and carry two extra columns, IsReaded and
 * ReadingTime.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class SentMessageMap : SubclassMap<SentMessage>
	{
		public SentMessageMap() {
			DiscriminatorValue("SentMessage");
			Map(x => x.IsReaded);
			Map(x => x.ReadingTime);
		}
	}
}
