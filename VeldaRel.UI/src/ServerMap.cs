/*
 * Maps Server: comb GUID id, host, users, and devices many-to-many, with no cascades.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class ServerMap : ClassMap<Server> {
		public ServerMap() {
			Id(x => x.Id).GeneratedBy.GuidComb();
			Map(x => x.Host);
			HasMany(x => x.Users);
			HasManyToMany(x => x.Devices);
		}
	}
}
