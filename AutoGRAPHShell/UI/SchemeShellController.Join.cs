using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell;

// 030's SchemeController holds this member as FindSchemeByName; 031's SchemeShellController calls it tryGetGuid.
internal partial class SchemeShellController
{
    /// <summary>Finds the one scheme of that name; with none or several of it, gives Guid.Empty and false.</summary>
    private static bool tryGetGuid(IList<AGScheme> schemes, string name, StringComparison comparison, out Guid schemeId)
    {
        List<AGScheme> found = schemes.Where(scheme => string.Equals(scheme.Name, name, comparison)).ToList();
        if (found.Count == 1)
        {
            schemeId = found[0].GUID;
            return true;
        }
        schemeId = Guid.Empty;
        return false;
    }
}
