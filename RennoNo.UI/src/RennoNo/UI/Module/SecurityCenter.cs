namespace RennoNo.UI.Module
{
    /// <summary>
    /// The security center's access modes a sign-in gives.
    /// </summary>
    public static class SecurityCenter
    {
        public enum AccessMode
        {
            Demo = 0,
            Full = 1
        }
    }
}
