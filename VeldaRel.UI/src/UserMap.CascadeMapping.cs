/*
 * Maps User with a comb GUID key, login, server reference and chats.
 */
using FluentNHibernate.Mapping;
namespace VeldaRel.UI
{
    public class UserMap : ClassMap<User>
    {
        public UserMap()
            : base()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.Login);
            // Saving or updating a user also saves or updates its referenced server.
            References(x => x.Server).Cascade.SaveUpdate();
            HasMany(x => x.Chats);
        }
    }
}
