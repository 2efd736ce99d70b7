// Stand-in for FastReport (reporting engine): the report's parameters.
using System.Collections.ObjectModel;
using System.Linq;

namespace FastReport.Data
{
    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter FindByName(string name) => this.FirstOrDefault(p => p.Name == name);
    }
}
