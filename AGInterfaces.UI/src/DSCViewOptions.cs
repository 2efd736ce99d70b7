/*
 * View options for the device selector: they extend the geofence selector options with six more
 * display switches, each a bool property backed by its own SCViewOptionsFlags value in the
 * inherited flags field. The class-level converter lets a property grid expand the object, the
 * Description attributes label each switch there, and DefaultValue(false) makes the designer write
 * out only switches set to true.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AGInterfaces.UI;

[TypeConverter(typeof(ExpandableObjectConverter))]
public class DSCViewOptions : GFSCViewOptions
{
    [Description("Показывать столбец с/н")]
    [Browsable(true), DefaultValue(false)]
    public bool SerialNo
    {
        get => flags.HasFlag(SCViewOptionsFlags.SerialNo);
        set
        {
            // True ORs this flag in, and false clears it with the complement mask, leaving every
            // other flag as it was; e.g. with SerialNo and Message set, clearing SerialNo leaves
            // Message set.
            if (value) flags |= SCViewOptionsFlags.SerialNo;
            else flags &= ~SCViewOptionsFlags.SerialNo;
        }
    }
        
    [Description("Показывать столбец получения данных")]
    [Browsable(true), DefaultValue(false)]
    public bool Receiving
    {
        get => flags.HasFlag(SCViewOptionsFlags.Receiving);
        set
        {
            if (value) flags |= SCViewOptionsFlags.Receiving;
            else flags &= ~SCViewOptionsFlags.Receiving;
        }
    }
        
    [Description("Показывать столбец получения сообщений")]
    [Browsable(true), DefaultValue(false)]
    public bool Message
    {
        get => flags.HasFlag(SCViewOptionsFlags.Message);
        set
        {
            if (value) flags |= SCViewOptionsFlags.Message;
            else flags &= ~SCViewOptionsFlags.Message;
        }
    }
        
    [Description("Показывать столбец индикатора наличия данных")]
    [Browsable(true), DefaultValue(false)]
    public bool OnlineIndicator
    {
        get => flags.HasFlag(SCViewOptionsFlags.OnlineIndicator);
        set
        {
            if (value) flags |= SCViewOptionsFlags.OnlineIndicator;
            else flags &= ~SCViewOptionsFlags.OnlineIndicator;
        }
    }
    
    [Description("Показывать недоступные устройства")]
    [Browsable(true), DefaultValue(false)]
    public bool InaccessibleDevices
    {
        get => flags.HasFlag(SCViewOptionsFlags.InaccessibleDevices);
        set
        {
            if (value) flags |= SCViewOptionsFlags.InaccessibleDevices;
            else flags &= ~SCViewOptionsFlags.InaccessibleDevices;
        }
    }

    [Description("Показывать источники данных")]
    [Browsable(true), DefaultValue(false)]
    public bool DataSources
    {
        get => flags.HasFlag(SCViewOptionsFlags.DataSources);
        set
        {
            if (value) flags |= SCViewOptionsFlags.DataSources;
            else flags &= ~SCViewOptionsFlags.DataSources;
        }
    }

    /// <summary>
    /// Shows the flags value as text, which is what the collapsed entry displays in a property
    /// grid.
    /// </summary>
    public override string ToString() => flags.ToString();
}
