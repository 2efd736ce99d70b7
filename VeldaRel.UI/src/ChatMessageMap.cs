/*
 * Maps every message type to one table, told apart by the Type column.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class ChatMessageMap : ClassMap<ChatMessage>
	{
		const string TYPE_COLUMN = "Type";
		public ChatMessageMap()
		{
			// Ids come from the caller, not from NHibernate.
			Id(x => x.Id).GeneratedBy.Assigned();
			References(x => x.Chat).Cascade.SaveUpdate().Index("chat_id");
			Map(x => x.Date);
			Map(x => x.Text);
			DiscriminateSubClassesOnColumn(TYPE_COLUMN);
		}
	}
}
