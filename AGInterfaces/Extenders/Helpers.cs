using System.Collections;
using System.Linq;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Helpers for the settings objects the shell hands to modules.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// The settings object as T: the object itself, or the first entry when it is an array (or
        /// other sequence) of settings; null when that is not a T.
        /// </summary>
        public static T To<T>(this object settings) where T : class
        {
            var typed = settings as T;
            if (typed != null)
                return typed;
            var sequence = settings as IEnumerable;
            return sequence == null || settings is string ? null : sequence.Cast<object>().FirstOrDefault() as T;
        }
    }
}
