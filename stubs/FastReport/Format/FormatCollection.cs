// Stand-in for FastReport (reporting engine): the formats of a text's expressions; the first is the general format until set.
using System.Collections.ObjectModel;

namespace FastReport.Format
{
    public class FormatCollection : Collection<FormatBase>
    {
        public FormatCollection()
        {
            Add(new GeneralFormat());
        }
    }
}
