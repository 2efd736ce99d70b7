using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>The elements of one kind a scheme holds: its groups and its elements.</summary>
    public class ElementsStore
    {
        public ElementsStore()
        {
        }

        /// <summary>The groups and elements given, each with the group it belongs to.</summary>
        public ElementsStore(IEnumerable<GroupOrElementInfo> infos)
        {
            List<GroupOrElementInfo> list = infos.ToList();
            Groups = list.Where(info => info.Type == GroupNodeType.Group)
                .Select(info => new GroupStore { GUID = info.GUID, Name = info.Name, ParentGUID = info.Parent?.GUID ?? Guid.Empty })
                .ToArray();
            Elements = list.Where(info => info.Type != GroupNodeType.Group)
                .Select(info => new ElementStore { GUID = info.GUID, Name = info.Name, ParentGUID = info.Parent?.GUID ?? Guid.Empty })
                .ToArray();
        }

        /// <summary>The groups and elements of the portions (read in parts), one portion after another.</summary>
        public ElementsStore(IEnumerable<ElementsStore> portions)
        {
            List<ElementsStore> list = portions.Where(portion => portion != null).ToList();
            Groups = list.SelectMany(portion => portion.Groups ?? new GroupStore[0]).ToArray();
            Elements = list.SelectMany(portion => portion.Elements ?? new ElementStore[0]).ToArray();
        }

        public GroupStore[] Groups { get; set; }

        public ElementStore[] Elements { get; set; }
    }
}
