// Stand-in for SharpSerializer (AttributesToIgnoreCollection): members marked with any of these attributes are not serialized.
using System;
using System.Collections.Generic;

namespace Polenter.Serialization.Core
{
    public class AttributesToIgnoreCollection : List<Type>
    {
        public bool ContainsAny(System.Reflection.MemberInfo member)
        {
            foreach (Type attribute in this)
                if (member.IsDefined(attribute, true))
                    return true;
            return false;
        }
    }
}
