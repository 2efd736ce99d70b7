// Stand-in for System.Management.Automation (CommandCollection): the scripts added to a pipeline, kept as text.
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
    public sealed class CommandCollection : Collection<string>
    {
        internal CommandCollection()
        {
        }

        public void AddScript(string scriptContents)
        {
            Add(scriptContents);
        }
    }
}
