using DataLoader;

/// <summary>
/// What SchemeOpener hands to its sending task: the progress window, the users whose folders receive the
/// scheme, and the scheme's files to write there.
/// </summary>
internal sealed class UploadRequestState
{
    internal AGInterfaces.IAsyncProgressPopup ProgressPopup;

    /// <summary>Logins of the users the scheme is sent to.</summary>
    internal string[] FileNames;

    internal RequestPutFile[] PutRequests;
}
