/*
 * Converts scheme sections and files into ServerSchemeItem lists and back, using the implicit
 * conversions defined on ServerSchemeItem. Both forward paths go through GetSchemeItemsList, which
 * puts all sections ahead of all files and lets each file take its section type and rights from
 * its parent section.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public static class SchemeServerItemExtenders
    {
        public static List<ServerSchemeItem> ToServerSchemeItemList(this SchemeStructure structure)
        {
            return GetSchemeItemsList(structure.Sections, structure.Files);
        }

        public static List<ServerSchemeItem> ToSchemeItemsList(this List<SchemeItem> schemeItems)
        {
            return GetSchemeItemsList(schemeItems.OfType<SchemeSection>().ToList(), schemeItems.OfType<SchemeFile>().ToList());
        }

        private static List<ServerSchemeItem> GetSchemeItemsList(List<SchemeSection> sections, List<SchemeFile> files) 
        {
            var rsl = new List<ServerSchemeItem>();
            foreach (var section in sections)
            {
                rsl.Add(section);
            }
            foreach (var file in files)
            {
                var item = (ServerSchemeItem)file;
                // The parent is looked up by Id among the given sections only. If Ids are
                // duplicated, the first match wins. A file whose parent is absent keeps its own
                // section type and rights.
                var parent = sections.FirstOrDefault(section => section.Id == file.ParentId);
                if (parent != null)
                {
                    item.SectionType = parent.SectionType;
                    item.ServerRights = parent.Rights;
                }
                rsl.Add(item);
            }
            return rsl;
        }

        public static List<SchemeItem> ToSchemeItemsList(this IEnumerable<ServerSchemeItem> serverSchemeItems)
        {
            return serverSchemeItems.Select(e => (SchemeItem)e).ToList();
        }
    }
}
