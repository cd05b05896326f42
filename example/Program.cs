using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using MimeKit;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace outlook2jira.Example
{
    /// <summary>
    /// Plays Outlook's part: reads a mail from an .eml file into the Outlook stand-in, makes it
    /// the selected mail, loads the add-in module and clicks the ribbon button named on the
    /// command line (create-issue, add-comment or settings).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var outlook = new Application();
            if (args.Length > 1)
            {
                outlook.Explorer.Selection.Add(ReadMail(args[1]));
            }
            var module = new AddinModule { HostApplication = outlook };
            module.RibbonControls.First(x => x.Id == args[0]).Click();
        }

        private static MailItem ReadMail(string path)
        {
            MimeMessage message = MimeMessage.Load(path);
            MailboxAddress sender = message.From.Mailboxes.First();
            var mail = new MailItem
            {
                Subject = message.Subject,
                Body = message.TextBody ?? "",
                HTMLBody = message.HtmlBody ?? "",
                SenderName = sender.Name,
                SenderEmailAddress = sender.Address,
                To = string.Join("; ", message.To.Mailboxes.Select(x => x.Name)),
                CC = string.Join("; ", message.Cc.Mailboxes.Select(x => x.Name)),
                SentOn = message.Date.LocalDateTime,
                ReceivedTime = message.Date.LocalDateTime
            };
            foreach (MailboxAddress to in message.To.Mailboxes)
            {
                mail.Recipients.Add(new Recipient { Name = to.Name, Address = to.Address, Type = (int)OlMailRecipientType.olTo });
            }
            foreach (MailboxAddress cc in message.Cc.Mailboxes)
            {
                mail.Recipients.Add(new Recipient { Name = cc.Name, Address = cc.Address, Type = (int)OlMailRecipientType.olCC });
            }
            foreach (MimePart part in message.BodyParts.OfType<MimePart>().Where(x => x.IsAttachment || x.ContentId != null))
            {
                using (var content = new MemoryStream())
                {
                    part.Content.DecodeTo(content);
                    mail.Attachments.Add(new Attachment(part.FileName ?? part.ContentId, content.ToArray(), part.ContentId));
                }
            }
            return mail;
        }
    }
}
