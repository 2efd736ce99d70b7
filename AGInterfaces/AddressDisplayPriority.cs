namespace AGInterfaces
{
    /// <summary>
    /// Order in which address parts are shown.
    /// </summary>
    public enum AddressDisplayPriority
    {
        None,
        First,
        Job,
        Occupant,
        LoginId,
        Aga2Address,
        AAAA,
        AABB,
        BBAA,
        BBBB,
        Never
    }
}
