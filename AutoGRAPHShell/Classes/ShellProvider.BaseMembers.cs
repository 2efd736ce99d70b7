using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGInterfaces;

namespace AutoGRAPHShell
{
    public partial class ShellProvider
    {
        /// <summary>
        /// The public members of a device's data arrays (what the handler computes from) of the kinds asked for, each
        /// by its name; withBase adds the members the arrays inherit. Every class of parameters and every group sees the
        /// same members.
        /// </summary>
        public IEnumerable<AGBaseMember> GetBaseMembers(DevPrmsType classes, bool withBase, MemberTypes memberTypes, AGInfoGroupType groupType = AGInfoGroupType.Default)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | (withBase ? 0 : BindingFlags.DeclaredOnly);
            return typeof(DataArrays).GetMembers(flags)
                .Where(member => (member.MemberType & memberTypes) != 0)
                .Where(member => !(member is MethodInfo method) || !method.IsSpecialName)
                .Where(member => member.DeclaringType != typeof(object))
                .GroupBy(member => member.Name)
                .Select(group => new AGBaseMember(group.Key, group.Key))
                .ToList();
        }
    }
}
