/*
 * Settings for one entry of ConfigInterfaceRs485.arrayConfigTablo, written and read by
 * XmlSerializer.
 */
using System;

using System.Xml.Serialization;

namespace TaskInfo{
    [Serializable]
    public class ConfigTablo{
        public byte type { get; set; }
        public byte address { get; set; }
        public ushort widht { get; set; }
        public byte height { get; set; }
        public byte fontsize { get; set; }
        public byte effect { get; set; }
        public byte speed { get; set; }
        public int interval = 0;

        public ConfigTablo () {
	        type = 0;
	        address = 1;
	        // The constructor body runs after the field initializer, so every new instance has
	        // interval 3000, and XmlSerializer keeps these values for elements missing from the
	        // XML.
	        interval = 3000;
	        widht = 96;
	        height = 16;
	        speed = 1;
	        fontsize = 2;
	        effect = 0;
        }
    }
}
