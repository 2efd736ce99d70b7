namespace ValviVia
{
    /// <summary>
    /// Name/value pair for one message header; both parts are stored as given, with no null or
    /// empty check, so a duplicate name yields a second pair.
    /// </summary>
    public class SendMessageHeader
    {
        /// <summary>
        /// Constant names begin with the X- prefix used for custom headers.
        /// </summary>
        public const string HDR_ORG_UID = "X-Schema-ID";
        /// <summary>
        /// Jméno programu
        /// </summary>
        public const string HDR_SW = "X-Software";
        /// <summary>
        /// Verze softwaru
        /// </summary>
        public const string HDR_SW_VERSION = "X-Software-Version";
        public const string HDR_ORG_ID = "X-Schema-Org-ID";
        public const string HDR_ORG_NAME = "X-Schema-Org-Name";
        public const string HDR_SYSTEM_ID = "X-System-ID";

        private string m_name;
        private string m_value;

        /// <summary>
        /// Název položky
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Hodnota
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Jen pro deserializaci
        /// </summary>
        [System.Obsolete("Only for deserialization", true)]
        public SendMessageHeader()
        {
        }

        /// <summary>
        /// Nová položka
        /// </summary>
        /// <param name="name">Jméno</param>
        /// <param name="value">Hodnota</param>
        public SendMessageHeader(string name, string value)
        {
            // Goes through the setters so any later setter logic also covers construction.
            this.Name = name;
            this.Value = value;
        }
    }
}
