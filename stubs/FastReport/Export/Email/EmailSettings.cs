// Stand-in for FastReport (reporting engine): the e-mail export's settings.
namespace FastReport.Export.Email
{
    public class EmailSettings
    {
        public string Address { get; set; } = string.Empty;
        public string Host { get; set; } = string.Empty;
        public int Port { get; set; } = 25;
        public string MessageTemplate { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
    }
}
