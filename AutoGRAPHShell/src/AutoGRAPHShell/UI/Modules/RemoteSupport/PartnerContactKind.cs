namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
    /// <summary>Kinds of contact on a support partner's card.</summary>
    public enum PartnerContactKind
    {
        Mail,
        Phone,
        Fax,
        Icq,
        Skype,
        Site,
        Youtube,
        Vk,
        Instagram,
        WhatsApp,
        Other
    }
}
