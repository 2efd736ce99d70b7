/*
 * Maps SentMessage rows, tagged by the discriminator value SentMessage, adding read flag and
 * reading time columns.
 */
using FluentNHibernate.Mapping;
namespace VeldaRel.UI
{
    public class SentMessageMap : SubclassMap<SentMessage>
    {
        public SentMessageMap()
            : base()
        {
            DiscriminatorValue("SentMessage");
            Map(x => x.IsReaded);
            Map(x => x.ReadingTime);
        }
    }
}
