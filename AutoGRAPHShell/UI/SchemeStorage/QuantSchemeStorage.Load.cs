using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    // 031's copy of the class calls LoadStore and doesn't hold it; 030's copy holds it as LoadElementsStore.
    public partial class QuantSchemeStorage
    {
        /// <summary>
        /// The groups and elements of one section of the scheme, each read from its own item; an error is
        /// logged and gives what was read until then.
        /// </summary>
        private T LoadStore<T>(Guid schemeId, SectionType sectionType) where T : ElementsStore, new()
        {
            T result = new T();
            List<GroupStore> groups = new List<GroupStore>();
            List<ElementStore> elements = new List<ElementStore>();
            try
            {
                var items = _storage.GetItems(schemeId, sectionType, true);
                var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = SerializationThreadsCount };

                Parallel.ForEach(
                    items,
                    parallelOptions,
                    () => new List<GroupStore>(),
                    (item, loopState, localList) =>
                    {
                        using (var stream = new MemoryStream(item.Content))
                            localList.Add(_elementSerializer.Deserialize(stream));
                        return localList;
                    },
                    localList =>
                    {
                        lock (result)
                        {
                            foreach (GroupStore current in localList)
                            {
                                if (current == null)
                                    continue;
                                if (current is ElementStore element)
                                    elements.Add(element);
                                else
                                    groups.Add(current);
                            }
                        }
                    });

                result.Groups = groups.ToArray();
                result.Elements = elements.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, sectionType.ToString());
            }
            return result;
        }
    }
}
