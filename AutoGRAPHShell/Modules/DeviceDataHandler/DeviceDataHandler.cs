using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The non-UI part of the device data handler module (the UI module derives from it).
    /// </summary>
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The choices for a geofence type: "any type" (0) first, then each user-defined type by its
        /// number, captioned with its caption.
        /// </summary>
        public static LookUpEditItem[] getGFTypeDescriptions(GFTypeDescription[] types)
        {
            var items = new List<LookUpEditItem> { new LookUpEditItem(decimal.Zero, string.Empty) };
            if (types != null)
            {
                foreach (GFTypeDescription type in types)
                {
                    var caption = new MultiCaption();
                    caption.LoadMultiCaption(type.description);
                    items.Add(new LookUpEditItem((decimal)type.id, caption.Caption));
                }
            }
            return items.ToArray();
        }
    }
}
