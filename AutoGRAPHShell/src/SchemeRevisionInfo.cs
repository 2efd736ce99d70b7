/*
 * Holds one scheme revision on the client. The constructor copies the id, revision number,
 * modification time, header and organization name from a server SchemeInfo, and keeps the path and
 * the owning TreelikeScheme. Two instances are equal when they have the exact same type and share
 * both id and revision, whatever their header or time.
 */
using System;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;

internal class SchemeRevisionInfo : IUniqueObject, ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName
{
    /// <summary>
    /// Путь схемы
    /// </summary>
    private readonly string _path;
    public string Path { get { return _path; } }

    #region SchemeInfo реализация

    public Guid Id { get; set; }
    public int Revision { get; set; }
    public DateTime ModificationDateTime { get; set; }
    public string Header { get; set; }
    public string OwnerName { get; set; }
    /// <summary>
    /// The constructor does not fill in OwnerName or IsKeyRevision, so they keep their default
    /// values until set.
    /// </summary>
    public bool IsKeyRevision { get; set; }
    #endregion

    #region SchemeInfo Реализация

    /// <summary>
    /// Название владельца ревизии
    /// </summary>
    private readonly string _organizationName;
    public string OrganizationName { get { return _organizationName; } }

    #endregion
    
    /// <summary>
    /// Владелец схемы
    /// </summary>
    private readonly TreelikeScheme _owner;
    public TreelikeScheme Owner { get { return _owner; } }

    public SchemeRevisionInfo(string path, SchemeInfo serverRevision, TreelikeScheme owner)
    {
        _path = path;

        // serverRevision is not checked, so a null value throws NullReferenceException here.
        this.Id = serverRevision.Id;
        this.Revision = serverRevision.Revision;
        this.ModificationDateTime = serverRevision.ModificationDateTime;
        this.Header = serverRevision.Header;
        _organizationName = serverRevision.OrganizationName;
        this._owner = owner;
    }

    #region Переопределение Equals и GetHashCode

    protected bool IsSameRevisionAs(SchemeRevisionInfo other)
    {
        return Id.Equals(other.Id) && Revision == other.Revision;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // Comparing exact runtime types stops a subclass instance from equalling a base instance,
        // even when the id and revision match.
        if (obj.GetType() != this.GetType())
            return false;

        return IsSameRevisionAs((SchemeRevisionInfo)obj);
    }

    public override int GetHashCode()
    {
        // Equal instances share Id and Revision, so they get the same hash. In an unchecked
        // context the product wraps on overflow.
        return (Id.GetHashCode() * 397) ^ Revision;
    }

    #endregion
}
