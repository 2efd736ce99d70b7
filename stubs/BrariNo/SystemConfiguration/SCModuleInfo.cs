// Stand-in for the maker's BrariNo system-configuration service: a module name with how many instances a scheme holds.
namespace BrariNo.SystemConfiguration
{
    public class SCModuleInfo
    {
        public SCModuleInfo(string name, int count)
        {
            Name = name;
            Count = count;
        }

        public string Name { get; }

        public int Count { get; }
    }
}
