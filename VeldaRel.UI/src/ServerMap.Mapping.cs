/*
 * Maps Server with a comb GUID key and host column, plus one-to-many users and many-to-many
 * devices.
 */
using FluentNHibernate.Mapping;

namespace VeldaRel.UI
{
    public class ServerMap : ClassMap<Server>
    {
        public ServerMap()
            : base()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.Host);
            HasMany(x => x.Users);
            HasManyToMany(x => x.Devices);
        }
    }
}
