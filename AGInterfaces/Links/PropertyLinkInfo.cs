using System;

namespace AGInterfaces.Links
{
    /// <summary>
    /// One kind of link between the modules of a scheme: a module of the Property kind (a module interface) is
    /// linked to by modules of the LinkedBy kinds (the constructor's link columns are built from these).
    /// </summary>
    public class PropertyLinkInfo
    {
        public PropertyLinkInfo(Type property, Type[] linkedBy)
        {
            Property = property;
            LinkedBy = linkedBy ?? new Type[0];
        }

        /// <summary>The module interface that is linked to.</summary>
        public Type Property { get; }

        /// <summary>The module interfaces that link to it.</summary>
        public Type[] LinkedBy { get; }
    }
}
