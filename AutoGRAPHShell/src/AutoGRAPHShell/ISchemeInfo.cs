using System;

namespace AutoGRAPHShell
{
    /// <summary>When a stored scheme was made and last changed, and by which version of the program.</summary>
    public interface ISchemeInfo
    {
        DateTime Created { get; }

        DateTime Modified { get; }

        string CreatedByVersion { get; }
    }
}
