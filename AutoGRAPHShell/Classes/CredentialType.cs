/// <summary>Kind of an entry of the system's credential store (as the Windows credential manager names them).</summary>
internal enum CredentialType
{
    Generic = 1,
    DomainPassword = 2,
    DomainCertificate = 3,
    DomainVisiblePassword = 4,
}
