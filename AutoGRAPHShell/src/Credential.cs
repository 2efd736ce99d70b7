/// <summary>
/// Keeps a credential type, label, user name and password in readonly fields that only the
/// constructor sets, exposed through getter-only properties; ToString resolves a format string at
/// run time through StringDecoder and fills it with the type, label, user name and password.
/// </summary>
internal class Credential
{
    private readonly string label;

    private readonly string userName;

    private readonly string password;

    private readonly CredentialType credentialType;

    public CredentialType CredentialType => credentialType;

    public string Label => label;

    public string UserName => userName;

    public string Password => password;

    public Credential(CredentialType credentialType, string label, string userName, string password)
    {
        this.label = label;
        this.userName = userName;
        this.password = password;
        this.credentialType = credentialType;
    }

    public override string ToString()
    {
        return string.Format(StringDecoder.ResolveString("Øýì\u009d\u008a\u009e\u008e\u009d\u001bܼٽ\rظٸ\u0012ӔѺ$۶؜ۛՉԎҝ۽", 58167), CredentialType, Label, UserName, Password);
    }
}
