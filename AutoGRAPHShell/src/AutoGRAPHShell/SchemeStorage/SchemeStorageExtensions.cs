using System;

namespace AutoGRAPHShell.SchemeStorage
{
    public static class SchemeStorageExtensions
    {
        /// <summary>The stored scheme, or null when it cannot be loaded.</summary>
        public static SchemeOpeningResult GetSchemeResult(this ISchemeStorage storage, Guid schemeId)
        {
            try
            {
                return storage.Load(schemeId);
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError("The scheme {0} cannot be loaded", ex, schemeId);
                return null;
            }
        }
    }
}
