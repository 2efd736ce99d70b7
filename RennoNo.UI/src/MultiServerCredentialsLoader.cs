/*
 * Opens the user-credentials form for the request's servers and wraps the form's two returned
 * values into a CredentialsRequest, or returns null when the form yields nothing.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form;
using ServerProtocol;
using ServerProtocol.Universal;

class MultiServerCredentialsLoader : ProxyDataLoaderBase
{

    public MultiServerCredentialsLoader(IProxyDataLoaderCreator creator) : base(creator)
    {
    }

    public override object Request(object request)
    {
        // The cast throws InvalidCastException for any other request type.
        var multiServerCredentialsRequest = (MultiServerCredentialsRequest)request;

        return (GetCredentials(multiServerCredentialsRequest));
    }

    private CredentialsRequest GetCredentials(MultiServerCredentialsRequest multiServerCredentialsRequest)
    {
        var result = SetupUserForm.EditUserCredentials(Shell, proxyDataLoaderCreator, multiServerCredentialsRequest.Servers);
        if (result is null)
            return null;

        // The error code is left at the enum's zero value.
        return new CredentialsRequest(result.Item1, result.Item2, default(ServerErrorCode));
    }
}
