using System.Collections.Generic;

namespace AGInterfaces.ReportDynamicData
{
    /// <summary>The datasets of a report by name: one per name of each generator, with the generator's columns.</summary>
    public class ReportDataStorage : Dictionary<string, ReportDataSet>
    {
        public ReportDataStorage()
        {
        }

        public ReportDataStorage(IEnumerable<StageTypeGenerator> generators)
        {
            foreach (var generator in generators)
                foreach (var name in generator.Names)
                    this[name] = new ReportDataSet(name, generator.Columns);
        }
    }
}
