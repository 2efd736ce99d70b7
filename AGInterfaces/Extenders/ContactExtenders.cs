using System.Text.RegularExpressions;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Checks of the addresses notifications are sent to (mail, messengers, phones).
    /// </summary>
    public static class ContactExtenders
    {
        static readonly Regex reEmail = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        static readonly Regex reJabber = new Regex(@"^[^@\s/]+@[^@\s/]+(/\S+)?$");
        static readonly Regex rePhone = new Regex(@"^\+?[0-9]{7,15}$");
        static readonly Regex reICQ = new Regex(@"^[0-9]{5,10}$");
        static readonly Regex reTelegram = new Regex(@"^(@[A-Za-z0-9_]{5,32}|-?[0-9]{5,15})$");
        static readonly Regex reViberBot = new Regex(@"^[A-Za-z0-9+/=_-]{8,}$");
        static readonly Regex reReplacement = new Regex(@"^\{[^{}]+\}$");

        public static bool IsValidEmail(this string s) => s != null && reEmail.IsMatch(s);

        public static bool IsValidJabber(this string s) => s != null && reJabber.IsMatch(s);

        /// <summary>A phone number: digits (7 to 15), an optional leading '+'; spaces, dashes and brackets are left aside.</summary>
        public static bool IsValidPhone(this string s) => s != null && rePhone.IsMatch(Regex.Replace(s, @"[\s()-]", ""));

        /// <summary>A Skype login: a letter, then 5 to 31 letters, digits and . , - _</summary>
        public static bool IsValidSkype(this string s) => s != null && Regex.IsMatch(s, @"^[A-Za-z][A-Za-z0-9.,_-]{5,31}$");

        public static bool IsValidICQ(this string s) => s != null && reICQ.IsMatch(s);

        /// <summary>A Telegram user name (@name) or chat number.</summary>
        public static bool IsValidTelegram(this string s) => s != null && reTelegram.IsMatch(s);

        /// <summary>A Viber bot subscriber's id.</summary>
        public static bool IsValidViberBot(this string s) => s != null && reViberBot.IsMatch(s);

        /// <summary>A template placeholder ({...}) that is replaced by a value when the message is made.</summary>
        public static bool IsValidParameterReplacement(this string s) => s != null && reReplacement.IsMatch(s);
    }
}
