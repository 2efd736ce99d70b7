using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
    /// <summary>
    /// The support partner's card as the scheme server hands it out (a JSON file read with
    /// JsonConvert): name, logo address, addresses, working hours, contacts by kind and further
    /// captioned fields. Every list holds one line per value.
    /// </summary>
    public class PartnerFile
    {
        public string Name { get; set; }

        public string LogoUrl { get; set; }

        public string[] Addresses { get; set; } = new string[0];

        public string[] Worktimes { get; set; } = new string[0];

        public Dictionary<PartnerContactKind, string[]> Contacts { get; set; } = new Dictionary<PartnerContactKind, string[]>();

        public Dictionary<string, string[]> CustomFields { get; set; } = new Dictionary<string, string[]>();
    }
}
