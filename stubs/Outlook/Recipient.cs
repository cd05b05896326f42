// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), used so the add-in can
// run without Outlook.
namespace Microsoft.Office.Interop.Outlook
{
    public class Recipients : OneBasedCollection<Recipient>
    {
    }

    public class Recipient
    {
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// An OlMailRecipientType value, an int as in Outlook.
        /// </summary>
        public int Type { get; set; } = (int)OlMailRecipientType.olTo;
        public AddressEntry AddressEntry { get; set; }
    }

    public class AddressEntry
    {
        public string Name { get; set; }
        /// <summary>
        /// For an Exchange entry ("EX") the X.500 address, otherwise the SMTP address.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// "SMTP" or "EX".
        /// </summary>
        public string Type { get; set; } = "SMTP";
        public ExchangeUser ExchangeUser { get; set; }

        public ExchangeUser GetExchangeUser() => ExchangeUser;
    }

    public class ExchangeUser
    {
        public string PrimarySmtpAddress { get; set; }
    }
}
