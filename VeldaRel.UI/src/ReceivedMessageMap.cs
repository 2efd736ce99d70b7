/*
 * Rows whose Type is "ReceivedMessage" load as ReceivedMessage, with no extra columns.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class ReceivedMessageMap : SubclassMap<ReceivedMessage>
	{
		public ReceivedMessageMap() {
			DiscriminatorValue("ReceivedMessage");
		}
	}
}
