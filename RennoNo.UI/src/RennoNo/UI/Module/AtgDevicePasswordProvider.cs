namespace RennoNo.UI.Module
{
    /// <summary>
    /// The one password given, for every device (the last resort after the scheme's passwords).
    /// </summary>
    public class AtgDevicePasswordProvider : IDevicePasswordProvider
    {
        private readonly string password;

        public AtgDevicePasswordProvider(string password)
        {
            this.password = password;
        }

        public string GetPassword(int serialNumber)
        {
            return password;
        }
    }
}
