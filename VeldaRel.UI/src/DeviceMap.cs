/*
 * Maps Device; saving it saves or updates its linked servers but leaves its chats alone.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class DeviceMap : ClassMap<Device> {
		public DeviceMap() {
			Id(x => x.Id).GeneratedBy.GuidComb();
			Map(x => x.Serial);
			HasManyToMany(x => x.Servers).Cascade.SaveUpdate();
			HasMany(x => x.Chats);
		}
	}
}
