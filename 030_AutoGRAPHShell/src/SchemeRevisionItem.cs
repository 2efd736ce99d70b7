/*
 * Describes one revision of a scheme, taken from a SchemeInfo, together with the address it came
 * from and its owning SchemeRoot. Two items count as equal when they have the same runtime type,
 * Id and Revision. Header, dates and owner are ignored.
 */
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

/// <summary>
/// Ревизия схемы
/// </summary>
internal class SchemeRevisionItem : IUniqueObject, ISchemeRevision, ISchemeRevisionNumberProvider, IHasOwnerName
{
    /// <summary>
    /// Адрес, с которого получена ревизия
    /// </summary>
    public string WebAddress { get; }
    public Guid Id { get; set; }
    public int Revision { get; set; }
    public DateTime ModificationDateTime { get; set; }
    public string Header { get; set; }
    public string OwnerName { get; set; }
    public bool IsKeyRevision { get; set; }
    /// <summary>
    /// Название организации
    /// </summary>
    public string OrganizationName { get; }
    /// <summary>
    /// Схема-владелец
    /// </summary>
    public SchemeRoot Owner { get; }

    /// <summary>
    /// OwnerName and IsKeyRevision are not taken from info, so they stay null and false until set.
    /// </summary>
    public SchemeRevisionItem(string webAddress, SchemeInfo info, SchemeRoot owner)
    {
        WebAddress = webAddress;
        Id = info.Id;
        Revision = info.Revision;
        ModificationDateTime = info.ModificationDateTime;
        Header = info.Header;
        OrganizationName = info.OrganizationName;
        Owner = owner;
    }

    protected bool IsSameAs(SchemeRevisionItem other)
    {
        return Id.Equals(other.Id) && Revision == other.Revision;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        if (obj.GetType() != GetType())
            return false;
        return IsSameAs((SchemeRevisionItem)obj);
    }

    public override int GetHashCode()
    {
        // Uses the same two fields as Equals. For example, equal Ids with revisions 3 and 4 give
        // hashes that differ only in the low three bits.
        return (Id.GetHashCode() * 397) ^ Revision;
    }
}
