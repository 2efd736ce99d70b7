/*
 * Opens an NHibernate session on a SQLite file, building a new session factory on every call from
 * the fluent mappings in ChatHistory's assembly.
 */
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Tool.hbm2ddl;
using FluentNHibernate.Mapping;

namespace VeldaRel.UI
{
    public class NHibernateHelper
    {
        public static ISession OpenSession(string file)
        {
            FluentConfiguration config = Fluently.Configure()
                .Database(SQLiteConfiguration.Standard.UsingFile(file).ShowSql())
                .Diagnostics(d => d.Enable().OutputToConsole())
                .Mappings(m => m.FluentMappings.AddFromAssemblyOf<ChatHistory>())
                .ExposeConfiguration(cfg => new SchemaUpdate(cfg).Execute(false, true));

            return config.BuildSessionFactory().OpenSession();
        }
    }
}
