/// <summary>
/// Fixed names of the server file explorer.
/// </summary>
internal static class Constants
{
    /// <summary>The server list's part of the explorer's path (its shown name is translated).</summary>
    public const string QueryServerDirectory = "Servers";
}
