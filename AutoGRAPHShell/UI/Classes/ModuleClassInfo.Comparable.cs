using System;

namespace AutoGRAPHShell.UI.Classes
{
    // SchemeShellController sorts the available module classes (List.Sort) and the class held no order: they are
    // ordered by module name, then by class.
    public partial class ModuleClassInfo : IComparable<ModuleClassInfo>, IComparable
    {
        public int CompareTo(ModuleClassInfo other)
        {
            if (other == null)
                return 1;
            int byName = string.Compare(ModuleName, other.ModuleName, StringComparison.CurrentCultureIgnoreCase);
            return byName != 0 ? byName : string.CompareOrdinal(TypeFullName, other.TypeFullName);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as ModuleClassInfo);
        }
    }
}
