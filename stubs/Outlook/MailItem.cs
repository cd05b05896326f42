// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), used so the add-in can
// run without Outlook. SaveAs writes simple text renderings instead of Outlook's formats.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public class MailItem
    {
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public string HTMLBody { get; set; } = "";
        public string SenderName { get; set; } = "";
        /// <summary>
        /// For an Exchange sender ("EX") the X.500 address, otherwise the SMTP address.
        /// </summary>
        public string SenderEmailAddress { get; set; } = "";
        /// <summary>
        /// "SMTP" or "EX".
        /// </summary>
        public string SenderEmailType { get; set; } = "SMTP";
        public AddressEntry Sender { get; set; }
        /// <summary>
        /// The display names of the To recipients, separated by "; ".
        /// </summary>
        public string To { get; set; } = "";
        public string CC { get; set; } = "";
        public Recipients Recipients { get; } = new Recipients();
        public DateTime ReceivedTime { get; set; } = DateTime.Now;
        public DateTime SentOn { get; set; } = DateTime.Now;
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// Type is an OlSaveAsType; without one the mail is saved as .msg.
        /// </summary>
        public void SaveAs(string path, object type = null)
        {
            OlSaveAsType format = type == null ? OlSaveAsType.olMSG : (OlSaveAsType)type;
            string header = "From: " + SenderName + " <" + SenderEmailAddress + ">\r\nSent: " + SentOn.ToString("R")
                + "\r\nTo: " + To + "\r\nCc: " + CC + "\r\nSubject: " + Subject + "\r\n";
            string html = string.IsNullOrEmpty(HTMLBody) ? "<pre>" + WebUtility.HtmlEncode(Body) + "</pre>" : HTMLBody;
            string content;
            switch (format)
            {
                case OlSaveAsType.olTXT:
                    content = Body;
                    break;
                case OlSaveAsType.olHTML:
                    content = html;
                    break;
                case OlSaveAsType.olMHTML:
                    content = header + "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n" + html;
                    break;
                case OlSaveAsType.olRTF:
                    content = "{\\rtf1\\ansi " + Body.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}").Replace("\r\n", "\n").Replace("\n", "\\par\r\n") + "}";
                    break;
                default:
                    content = header + "\r\n" + Body;
                    break;
            }
            File.WriteAllText(path, content, new UTF8Encoding(false));
        }
    }
}
