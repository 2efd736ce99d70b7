// Plain stand-in for the maker's ServerProtocol: the users, groups and rights the program's server keeps.
using System.Collections.Generic;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public interface IUserManager
    {
        /// <summary>The global rights of the signed-in user.</summary>
        InheritedUserRight[] GetRights();

        /// <summary>The objects of the user structure (users, groups, organisations ...).</summary>
        UgoObjectAdv[] GetObjects();

        /// <summary>The global rights of each object, with those it takes from above.</summary>
        Dictionary<IUgoObject, InheritedUserRight[]> GetRights(IList<IUgoObject> objects);

        /// <summary>The groups each object belongs to.</summary>
        Dictionary<IUgoObject, List<UgoObjectInherited>> GetGroupsOfObjects(IUgoObject[] objects);

        /// <summary>Replaces the global rights set on the object itself.</summary>
        void SetRights(IUgoObject obj, UserRight[] rights);
    }
}
