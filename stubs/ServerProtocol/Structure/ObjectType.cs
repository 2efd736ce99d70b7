// Plain stand-in for the maker's ServerProtocol: the kinds of objects in the user structure of the
// program's server (organisations, folders, groups, roles, users, schemes).
namespace ServerProtocol.Structure
{
    public enum ObjectType
    {
        None,
        Root,
        Organization,
        Folder,
        UgoObject,
        Group,
        UserGroup,
        PublicGroup,
        Role,
        User,
        Scheme
    }
}
