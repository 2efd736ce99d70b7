using System;

namespace AGInterfaces
{
    /// <summary>A member offered in expressions together with the values of it seen in the data (its examples).</summary>
    [Serializable]
    public class AGBaseMemberExample : AGBaseMember
    {
        public string[] examples;

        public AGBaseMemberExample(AGBaseMember member, string[] examples)
            : base(member.name, member.title)
        {
            titleColor = member.titleColor;
            tooltip = member.tooltip;
            this.examples = examples;
        }
    }
}
