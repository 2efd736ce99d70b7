namespace AGInterfaces
{
    /// <summary>
    /// A parameter of a described method (MemberClassInfo.prms): its name and its [AGPrmInfo].
    /// </summary>
    public class MemberClassPrmInfo
    {
        public MemberClassPrmInfo(string name, AGPrmInfoAttribute attribute)
        {
            Name = name;
            Attribute = attribute;
        }

        public string Name { get; }

        public AGPrmInfoAttribute Attribute { get; }
    }
}
