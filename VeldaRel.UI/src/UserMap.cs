using FluentNHibernate.Mapping;

namespace VeldaRel.UI {
	public class UserMap : ClassMap<User> {
		public UserMap() {
			Id(x => x.Id).GeneratedBy.GuidComb();
			Map(x => x.Login);
			// Server is mapped with References, not Map.
			References(x => x.Server);
			HasMany(x => x.Chats);
		}
	}
}
