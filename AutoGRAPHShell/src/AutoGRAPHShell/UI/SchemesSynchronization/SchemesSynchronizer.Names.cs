using System;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// The names the scheme manager form (030) reads the synchronizer's state under.
    /// </summary>
    public partial class SchemesSynchronizer
    {
        internal Guid SchemeId => SchemeGuid;

        internal bool HasScheme => HasLocalScheme;

        internal bool CanEditScheme => CanReadServerScheme;

        internal bool CanEditItems => CanModifyServerScheme;
    }
}
