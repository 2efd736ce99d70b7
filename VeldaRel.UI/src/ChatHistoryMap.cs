/*
 * NHibernate mapping for ChatHistory: comb GUID ids, user and device saved along with it, and all
 * operations cascading to its messages.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
    public class ChatHistoryMap : ClassMap<ChatHistory>
	{
		public ChatHistoryMap() {
			Id(x => x.Id).GeneratedBy.GuidComb();
			References(x => x.User).Cascade.SaveUpdate();
			References(x => x.Device).Cascade.SaveUpdate();
			HasMany(x => x.Messages).Cascade.All();
		}
	}
}
