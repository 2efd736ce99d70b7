// Stand-in for the maker's DataLoader library: the kind of object a user's file on the server belongs to
// (the server protocol's object kinds, by the same numbers).
namespace DataLoader
{
    public enum RObjectType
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
