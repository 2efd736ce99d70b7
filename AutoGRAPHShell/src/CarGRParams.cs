/*
 * Holds one vehicle or group record as settable properties, filled either one at a time after the
 * empty constructor or all at once through the eight-argument constructor, and rendered by
 * ToString as labeled name-value pairs.
 */
using System;

public class CarGRParams
{
    public string Name { get; set; }

    public string GroupName { get; set; }

    public int CarDevice { get; set; }

    public string CarModel { get; set; }

    public string CarNumber { get; set; }

    public bool IsGroup { get; set; }

    public Guid ID { get; set; }

    public Guid ParentID { get; set; }

    public CarGRParams()
    {
    }

    /// <summary>
    /// Each argument is copied straight into its property without checks, so null strings and
    /// Guid.Empty are kept as given.
    /// </summary>
    public CarGRParams(Guid _ID, Guid _ParentID, string _Name, string _GroupName, int _CarDevice, string _CarModel, string _CarNumber, bool _IsGroup)
    {
        ID = _ID;
        ParentID = _ParentID;
        Name = _Name;
        GroupName = _GroupName;
        CarDevice = _CarDevice;
        CarModel = _CarModel;
        CarNumber = _CarNumber;
        IsGroup = _IsGroup;
    }

    public override string ToString()
    {
        // A null string property shows as empty text here.
        return $"ID: {ID}, ParentID: {ParentID}, Name: {Name}, GroupName: {GroupName}, CarDevice: {CarDevice}, CarModel: {CarModel}, CarNumber: {CarNumber}, IsGroup: {IsGroup}";
    }
}
