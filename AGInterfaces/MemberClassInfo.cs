using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// A member (field, property, method or a custom entry) that expressions can use and the translator lists:
    /// its name, kind, [AGInfo] and, for a method, its parameters.
    /// </summary>
    public class MemberClassInfo
    {
        public readonly string Name;
        public readonly MemberTypes memberType;
        public readonly AGInfoAttribute attribute;
        public readonly MemberClassPrmInfo[] prms;

        public MemberClassInfo(string name, MemberTypes memberType, AGInfoAttribute attribute, MemberClassPrmInfo[] prms = null)
        {
            Name = name;
            this.memberType = memberType;
            this.attribute = attribute;
            this.prms = prms ?? new MemberClassPrmInfo[0];
        }
    }
}
