// Stand-in for System.Management.Instrumentation.InstanceNotFoundException (System.Core on .NET Framework),
// which Mono's System.Core lacks: the rule check throws it when the scheme misses a module it needs. Declared
// here so the same build runs on both; the compiler prefers this copy (warning CS0436).
using System;

namespace System.Management.Instrumentation
{
    [Serializable]
    public class InstanceNotFoundException : Exception
    {
        public InstanceNotFoundException(string message) : base(message)
        {
        }
    }
}
