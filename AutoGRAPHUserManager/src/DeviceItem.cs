/*
 * Unpacks a device number from the server into an ID and an on/off State, using the top bit of the
 * int as the state flag. It looks up the device's tree element by that ID, and Name and Group read
 * from that element. Serial packs the two values back together. The second constructor also asks
 * the shell for the registration number once the element is known.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Extenders;

namespace AutoGRAPHUserManager
{
  public sealed class DeviceItem
  {
    private int id;
    private bool state;
    private DateTime? last;
    public bool StateChanged;
    private readonly string regNumber;

    public int ID
    {
      get => this.id;
      set => this.id = value;
    }

    public bool State
    {
      get => this.state;
      set => this.state = value;
    }

    public DateTime? Last
    {
      get => this.last;
      set => this.last = value;
    }

    public string Name => (object) this.Element != null ? this.Element.Name : "";

    public string Group
    {
      get
      {
        // The first pass returns the element's direct parent name if it has one; otherwise the
        // loop steps to that null parent and ends, so the result is "" when there is no element or
        // no parent.
        for (GroupOrElementInfo groupOrElementInfo = this.Element; groupOrElementInfo != null; groupOrElementInfo = groupOrElementInfo.Parent)
        {
          if (groupOrElementInfo.Parent != null)
            return groupOrElementInfo.Parent.Name;
        }
        return "";
      }
    }

    internal GroupOrElementInfo Element { get; set; }

    public string RegNumber => this.regNumber;

    /// <summary>The serial as the server keeps it: the number, with the top bit set when the device is on.</summary>
    public int Serial => this.State ? this.ID | int.MinValue : this.ID;

    public int DeviceId => this.ID;

    /// <summary>Where the device stands in the scheme's device list (the lists are ordered by it).</summary>
    public int GroupIdx { get; set; }

    public DeviceItem(int id, Dictionary<int, GroupOrElementInfo> items)
    {
      // Clearing the sign bit keeps only the number: for id = 5 | int.MinValue, ID becomes 5.
      this.ID = id & int.MaxValue;
      // For that same id the top bit is set, so State is true; Serial then rebuilds 5 |
      // int.MinValue.
      this.State = (uint) (id & int.MinValue) > 0U;
      // An ID missing from the dictionary leaves Element null, which makes Name and Group return
      // "".
      this.Element = items.ContainsKey(this.ID) ? items[this.ID] : null;
    }

    public DeviceItem(int id, Dictionary<int, GroupOrElementInfo> items, IAutoGRAPHShell shellProvider)
      : this(id, items)
    {
      // RegNumber stays null when no element was found or no shell was passed.
      if (this.Element == null || shellProvider == null)
        return;
      this.regNumber = shellProvider.GetRegistrationNumber(this.Element.GUID);
    }
  }
}
