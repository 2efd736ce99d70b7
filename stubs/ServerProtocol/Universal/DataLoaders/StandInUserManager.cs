// Plain stand-in for the maker's ServerProtocol: the users and rights of the stand-in server
// (StandInServer). Its user structure holds the signed-in user alone, who holds every global right
// until rights are set on their name; rights set on an object are kept for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInUserManager : IUserManager
    {
        private static readonly RightType[] GlobalRights = { RightType.UserManagement, RightType.SchemeWriter, RightType.SchemeAdmin, RightType.UseScheme };

        /// <summary>Rights set on objects, by object name (guarded by itself).</summary>
        private static readonly Dictionary<string, UserRight[]> SetRightsByName = new Dictionary<string, UserRight[]>();

        private readonly Func<bool> _reachable;
        private readonly string _login;

        public StandInUserManager(Func<bool> reachable, string login)
        {
            _reachable = reachable;
            _login = login;
        }

        public InheritedUserRight[] GetRights()
        {
            var state = _reachable() ? RightState.Granted : RightState.Deny;
            lock (SetRightsByName)
                if (_reachable() && SetRightsByName.TryGetValue(_login, out var own))
                    return own.Select(r => new InheritedUserRight { RightType = r.RightType, RightState = r.RightState }).ToArray();
            return GlobalRights.Select(r => new InheritedUserRight { RightType = r, RightState = state }).ToArray();
        }

        public UgoObjectAdv[] GetObjects()
        {
            if (!_reachable())
                return new UgoObjectAdv[0];
            return new[] { new UgoObjectAdv { Name = _login, Type = ObjectType.User, Enabled = true, OwnerName = string.Empty } };
        }

        public Dictionary<IUgoObject, InheritedUserRight[]> GetRights(IList<IUgoObject> objects)
        {
            var result = new Dictionary<IUgoObject, InheritedUserRight[]>();
            lock (SetRightsByName)
            {
                foreach (var obj in objects)
                {
                    UserRight[] set;
                    if (SetRightsByName.TryGetValue(obj.Name, out set))
                        result[obj] = set.Select(r => new InheritedUserRight { RightType = r.RightType, RightState = r.RightState }).ToArray();
                    else if (obj.Name == _login)
                        result[obj] = GetRights().Select(r => new InheritedUserRight { RightType = r.RightType, RightState = r.RightState }).ToArray();
                    else
                        result[obj] = new InheritedUserRight[0];
                }
            }
            return result;
        }

        public Dictionary<IUgoObject, List<UgoObjectInherited>> GetGroupsOfObjects(IUgoObject[] objects)
        {
            // The stand-in structure has no groups.
            return objects.ToDictionary(o => o, o => new List<UgoObjectInherited>());
        }

        public void SetRights(IUgoObject obj, UserRight[] rights)
        {
            lock (SetRightsByName)
                SetRightsByName[obj.Name] = rights.Select(r => new UserRight { RightType = r.RightType, RightState = r.RightState }).ToArray();
        }
    }
}
