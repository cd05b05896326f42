using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using NLog;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Exception = System.Exception;

namespace outlook2jira.Utils
{
    /// <summary>
    /// Helpers shared by the dialogs: the description text and its wiki markup, attachment names
    /// and uploads, mail addresses, issue keys and versions.
    /// </summary>
    public static class O2JUtils
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private static O2JSettings _userProperties = O2JSettings.Settings;

        /// <summary>
        /// Outlook keeps an inline image's content id, the part after "cid:" in the HTML body, in
        /// this MAPI property.
        /// </summary>
        private const string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001F";
        private const string WEBVIEW2_CLIENT_KEY = @"Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
        private static readonly string[] IMAGE_EXTENSIONS = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff" };
        private static readonly RegexOptions HTML_OPTIONS = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>
        /// The mail body as Jira wiki markup, or as plain text when wikifying is disabled or the
        /// mail has no HTML body. Line ends are "\r\n". Inline images become references to their
        /// attachment names with the suffix; "[^mail]" stands for the mail attachment and is
        /// replaced by the dialogs.
        /// </summary>
        public static string generateDescription(bool addHeader, MailItem mail, string attachmentSuffix, bool addSubject, int index)
        {
            string body;
            if (_userProperties.isWikifyDisabled(index) || string.IsNullOrEmpty(mail.HTMLBody))
                body = (mail.Body ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n").Trim();
            else
                body = wikify(mail.HTMLBody, mail.Attachments, attachmentSuffix);

            StringBuilder description = new StringBuilder();
            if (addHeader)
                description.Append(getMailHeader(mail));
            if (addSubject && !string.IsNullOrEmpty(mail.Subject))
                description.Append("*" + mail.Subject.Trim() + "*\r\n\r\n");
            description.Append(body);
            if (_userProperties.isAddMailAsAttachment(index))
                description.Append("\r\n\r\n[^mail]");
            return description.ToString();
        }

        private static string wikify(string html, Attachments attachments, string suffix)
        {
            string text = Regex.Replace(html, @"<!--.*?-->", "", RegexOptions.Singleline);
            text = Regex.Replace(text, @"<(head|script|style)\b[^>]*>.*?</\1\s*>", "", HTML_OPTIONS);
            // Line breaks in the HTML source are plain whitespace; only tags break lines.
            text = Regex.Replace(text, @"\s+", " ");
            text = Regex.Replace(text, @"<img\b[^>]*?\bsrc\s*=\s*[""']?cid:([^""'\s>]+)[^>]*>", m => inlineImageMarkup(m.Groups[1].Value, attachments, suffix), HTML_OPTIONS);
            text = Regex.Replace(text, @"<h([1-6])\b[^>]*>", "\nh$1. ", HTML_OPTIONS);
            text = Regex.Replace(text, @"</h[1-6]\s*>", "\n", HTML_OPTIONS);
            text = wrapInline(text, "b|strong", "*");
            text = wrapInline(text, "i|em", "_");
            text = wrapInline(text, "u", "+");
            text = Regex.Replace(text, @"<a\b[^>]*?\bhref\s*=\s*[""']?([^""'\s>]*)[^>]*>(.*?)</a\s*>", linkMarkup, HTML_OPTIONS);
            // Outlook wraps each cell's text in a paragraph, which must not break the table row.
            text = Regex.Replace(text, @"<(t[dh])\b[^>]*>(.*?)</\1\s*>", m => "<td>" + Regex.Replace(m.Groups[2].Value, @"<br\b[^>]*>|</?(p|div)\b[^>]*>", " ", HTML_OPTIONS) + "</td>", HTML_OPTIONS);
            text = Regex.Replace(text, @"</td>\s*<td>", " | ");
            text = Regex.Replace(text, @"<li\b[^>]*>", "\n* ", HTML_OPTIONS);
            text = Regex.Replace(text, @"<br\b[^>]*>|</?(p|div|tr|table|ul|ol)\b[^>]*>", "\n", HTML_OPTIONS);
            text = Regex.Replace(text, @"<[^>]*>", "");
            text = WebUtility.HtmlDecode(text).Replace('\u00A0', ' ');

            IEnumerable<string> lines = text.Split('\n').Select(line => Regex.Replace(line, @"[ \t]+", " ").Trim());
            text = Regex.Replace(string.Join("\n", lines), @"\n{3,}", "\n\n").Trim('\n');
            return text.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Jira ignores a marker next to a blank, so blanks at the edges are moved outside.
        /// </summary>
        private static string wrapInline(string html, string tags, string marker)
        {
            return Regex.Replace(html, @"<(" + tags + @")\b[^>]*>(.*?)</\1\s*>", m =>
            {
                string inner = m.Groups[2].Value;
                if (Regex.Replace(inner, @"<[^>]*>|&nbsp;", "").Trim().Length == 0)
                    return inner;
                string leading = inner.StartsWith(" ") ? " " : "";
                string trailing = inner.EndsWith(" ") ? " " : "";
                return leading + marker + inner.Trim() + marker + trailing;
            }, HTML_OPTIONS);
        }

        private static string linkMarkup(Match link)
        {
            string href = link.Groups[1].Value;
            string inner = link.Groups[2].Value;
            if (href.Length == 0 || href.StartsWith("#"))
                return inner;
            string label = WebUtility.HtmlDecode(Regex.Replace(inner, @"<[^>]*>", "")).Trim();
            if (label.Length == 0 || label == href || "mailto:" + label == href)
                return "[" + href + "]";
            return "[" + inner.Trim() + "|" + href + "]";
        }

        /// <summary>
        /// Outlook's content ids look like "image001.png@01DA6F3C.5B2E8A10", so besides the stored
        /// content id the file name before the "@" is accepted.
        /// </summary>
        private static string inlineImageMarkup(string contentId, Attachments attachments, string suffix)
        {
            for (int i = 1; i <= attachments.Count; i++)
            {
                Attachment attachment = attachments[i];
                string fileName = attachment.FileName ?? "";
                if (string.Equals(contentId, getContentId(attachment), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(contentId, fileName, StringComparison.OrdinalIgnoreCase)
                    || contentId.StartsWith(fileName + "@", StringComparison.OrdinalIgnoreCase))
                {
                    return " !" + getAttachmentNameWithSuffix(fileName, suffix) + "! ";
                }
            }
            return "";
        }

        private static string getContentId(Attachment attachment)
        {
            try
            {
                return attachment.PropertyAccessor.GetProperty(PR_ATTACH_CONTENT_ID) as string;
            }
            catch (Exception)
            {
                // Outlook throws for an attachment without the property.
                return null;
            }
        }

        /// <summary>
        /// The text is put in front of the description and later removed by exact match, so its
        /// line ends are "\r\n" like the description's after normalisation.
        /// </summary>
        public static string getMailHeader(MailItem mail)
        {
            StringBuilder header = new StringBuilder();
            header.Append("*From:* " + mail.SenderName + " <" + GetSendersMailAddressFromMailitem(mail) + ">\r\n");
            header.Append("*Sent:* " + mail.SentOn.ToString("f", CultureInfo.CurrentCulture) + "\r\n");
            header.Append("*To:* " + mail.To + "\r\n");
            if (!string.IsNullOrEmpty(mail.CC))
                header.Append("*Cc:* " + mail.CC + "\r\n");
            header.Append("*Subject:* " + mail.Subject + "\r\n");
            header.Append("\r\n");
            return header.ToString();
        }

        /// <summary>
        /// The file attachments keyed 0.. in their order, which is also their position in the
        /// dialogs' attachment lists. OLE objects have no file and are left out.
        /// </summary>
        public static Dictionary<int, Attachment> getFilledAttachmentDictionary(Attachments attachments)
        {
            Dictionary<int, Attachment> dictionary = new Dictionary<int, Attachment>();
            for (int i = 1; i <= attachments.Count; i++)
            {
                Attachment attachment = attachments[i];
                if (attachment.Type != OlAttachmentType.olOLE)
                    dictionary.Add(dictionary.Count, attachment);
            }
            return dictionary;
        }

        /// <summary>
        /// "a.png" with "_20240305_1407" gives "a_20240305_1407.png"; a name without extension
        /// gets the suffix at the end.
        /// </summary>
        public static string getAttachmentNameWithSuffix(string fileName, string suffix)
        {
            int dot = fileName.LastIndexOf('.');
            if (dot <= 0)
                return fileName + suffix;
            return fileName.Substring(0, dot) + suffix + fileName.Substring(dot);
        }

        public static bool preselectAttachment(string fileName, int index)
        {
            if (!_userProperties.isPreselectAttachments(index))
                return false;
            if (isImage(fileName))
                return _userProperties.isPreselectAttachmentsImages(index);
            return _userProperties.isPreselectAttachmentsAllOther(index);
        }

        private static bool isImage(string fileName)
        {
            return IMAGE_EXTENSIONS.Any(extension => fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase));
        }

        public static void checkAllItemOfCheckListBox(ref CheckedListBox list, bool check)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                list.SetItemChecked(i, check);
            }
        }

        /// <summary>
        /// Markup for the checked attachments the text doesn't reference yet: images are shown,
        /// other files linked. The result starts with a line break unless it is empty.
        /// </summary>
        public static string addMarkupForAttachments(CheckedListBox list, Dictionary<int, Attachment> dict, string text, string suffix, int index)
        {
            StringBuilder markup = new StringBuilder();
            if (dict == null)
                return "";
            foreach (int position in list.CheckedIndices)
            {
                string name = getAttachmentNameWithSuffix(dict[position].FileName, suffix);
                if (text.Contains("!" + name + "!") || text.Contains("!" + name + "|") || text.Contains("[^" + name + "]"))
                    continue;
                if (isImage(name))
                    markup.Append("\r\n!" + name + (_userProperties.isUseThumbnailAttribute(index) ? Constants.WIKI_MARKUP_THUMBNAIL_ATTRIBUTE : "") + "!");
                else
                    markup.Append("\r\n[^" + name + "]");
            }
            return markup.ToString();
        }

        /// <summary>
        /// The name the mail is saved and uploaded under, built from the configured naming and
        /// format, e.g. "20240305_1407 - Jane Doe - Printer broken.msg".
        /// </summary>
        public static string getFileNameOfMailAttachment(MailItem mail, int index)
        {
            string date = mail.ReceivedTime.ToString("yyyyMMdd_HHmm");
            string name;
            switch (_userProperties.getAddMailAsAttachmentFileName(index))
            {
                case "Date - Subject":
                    name = date + " - " + mail.Subject;
                    break;
                case "Date - Sender - Subject":
                    name = date + " - " + mail.SenderName + " - " + mail.Subject;
                    break;
                default:
                    name = mail.Subject;
                    break;
            }

            char[] invalidChars = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();
            name = new string((name ?? "").Where(c => !invalidChars.Contains(c)).ToArray()).Trim();
            if (name.Length == 0)
                name = "mail";

            string extension = getMailFormat(index).Key;
            if (name.Length + extension.Length > Constants.MAX_FILENAME_LENGTH)
                name = name.Substring(0, Constants.MAX_FILENAME_LENGTH - extension.Length).TrimEnd();
            return name + extension;
        }

        /// <summary>
        /// The extension and save type for the format chosen in the advanced settings.
        /// </summary>
        private static KeyValuePair<string, OlSaveAsType> getMailFormat(int index)
        {
            switch (_userProperties.getAddMailAsAttachmentMailFormat(index))
            {
                case "Outlook Message Format (*.msg)":
                    return new KeyValuePair<string, OlSaveAsType>(".msg", OlSaveAsType.olMSG);
                case "HTML (*.html)":
                    return new KeyValuePair<string, OlSaveAsType>(".html", OlSaveAsType.olHTML);
                case "MHT (*.mht)":
                    return new KeyValuePair<string, OlSaveAsType>(".mht", OlSaveAsType.olMHTML);
                case "Rich Text Format (*.rtf)":
                    return new KeyValuePair<string, OlSaveAsType>(".rtf", OlSaveAsType.olRTF);
                case "Text Only (*.txt)":
                    return new KeyValuePair<string, OlSaveAsType>(".txt", OlSaveAsType.olTXT);
                default:
                    return new KeyValuePair<string, OlSaveAsType>(".msg", OlSaveAsType.olMSGUnicode);
            }
        }

        /// <summary>
        /// The mail is uploaded whenever the mail option is checked, independent of the attachment
        /// list, so the text always gets a reference to it: one is appended unless the text has
        /// one already (the user may have removed the [^mail] placeholder, or it was never added
        /// because the option was off in the settings).
        /// </summary>
        public static string addReferenceToMailAttachment(string text, CheckedListBox list, string mailFileName)
        {
            string reference = "[^" + mailFileName + "]";
            if (text.Contains(reference))
                return text;
            return text + "\r\n" + reference;
        }

        /// <summary>
        /// Uploads the checked attachments under their names with the suffix. Returns false if any
        /// upload failed; the others are still uploaded.
        /// </summary>
        public static bool AddAttachmentsToIssue(string issueKey, CheckedListBox list, Dictionary<int, Attachment> dict, string suffix, bool releaseAttachments, int index)
        {
            bool allUploaded = true;
            string tempFolder = createTempFolder();
            try
            {
                IJiraRemoteClient client = new JiraRestClient(index);
                foreach (int position in list.CheckedIndices)
                {
                    string path = Path.Combine(tempFolder, getAttachmentNameWithSuffix(dict[position].FileName, suffix));
                    try
                    {
                        dict[position].SaveAsFile(path);
                        client.AddAttachment(issueKey, path);
                    }
                    catch (Exception ex)
                    {
                        allUploaded = false;
                        if (_userProperties.isLogging())
                            _logger.Debug("AddAttachmentsToIssue: uploading " + path + " to " + issueKey + " failed: " + ex.Message);
                    }
                    finally
                    {
                        File.Delete(path);
                    }
                }
            }
            finally
            {
                Directory.Delete(tempFolder, true);
                if (releaseAttachments)
                {
                    foreach (Attachment attachment in dict.Values.Where(Marshal.IsComObject))
                    {
                        Marshal.ReleaseComObject(attachment);
                    }
                }
            }
            return allUploaded;
        }

        /// <summary>
        /// Saves the mail in the configured format under getFileNameOfMailAttachment and uploads
        /// it. A failure is thrown to the caller.
        /// </summary>
        public static void AddMailAsAttachment(string issueKey, MailItem mail, int index)
        {
            string tempFolder = createTempFolder();
            try
            {
                string path = Path.Combine(tempFolder, getFileNameOfMailAttachment(mail, index));
                mail.SaveAs(path, getMailFormat(index).Value);
                new JiraRestClient(index).AddAttachment(issueKey, path);
            }
            finally
            {
                Directory.Delete(tempFolder, true);
            }
        }

        private static string createTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "outlook2jira_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// An Exchange sender's SenderEmailAddress is an X.500 address, so the SMTP address comes
        /// from the Exchange user when there is one.
        /// </summary>
        public static string GetSendersMailAddressFromMailitem(MailItem mail)
        {
            if ("EX".Equals(mail.SenderEmailType) && mail.Sender != null)
            {
                ExchangeUser exchangeUser = mail.Sender.GetExchangeUser();
                if (exchangeUser != null)
                    return exchangeUser.PrimarySmtpAddress;
            }
            return mail.SenderEmailAddress;
        }

        /// <summary>
        /// Name to SMTP address of the recipients of the type; a second recipient with the same
        /// name is keyed by its address.
        /// </summary>
        public static Dictionary<string, string> GetSMTPAddressForRecipients(MailItem mail, OlMailRecipientType type)
        {
            Dictionary<string, string> addresses = new Dictionary<string, string>();
            Recipients recipients = mail.Recipients;
            for (int i = 1; i <= recipients.Count; i++)
            {
                Recipient recipient = recipients[i];
                if (recipient.Type != (int)type)
                    continue;

                string address = recipient.Address;
                AddressEntry entry = recipient.AddressEntry;
                if (entry != null && "EX".Equals(entry.Type))
                {
                    ExchangeUser exchangeUser = entry.GetExchangeUser();
                    if (exchangeUser != null)
                        address = exchangeUser.PrimarySmtpAddress;
                }

                string key = string.IsNullOrEmpty(recipient.Name) || addresses.ContainsKey(recipient.Name) ? address : recipient.Name;
                if (key != null && !addresses.ContainsKey(key))
                    addresses.Add(key, address);
            }
            return addresses;
        }

        /// <summary>
        /// The issue keys in the subject, each once, in order. A key is the project key pattern
        /// followed by a dash and digits; the pattern is customPattern, or when that is null the
        /// profile's custom pattern if chosen, else Constants.JIRA_ISSUE_KEY_PATTERN.
        /// </summary>
        public static List<string> GetIssueKeyFromSubject(string subject, string customPattern, int index)
        {
            string pattern = customPattern;
            if (string.IsNullOrEmpty(pattern))
            {
                pattern = _userProperties.isUseCustomIssueKeyPattern(index) && !string.IsNullOrEmpty(_userProperties.getCustomIssueKeyPattern(index))
                    ? _userProperties.getCustomIssueKeyPattern(index)
                    : Constants.JIRA_ISSUE_KEY_PATTERN;
            }

            List<string> issueKeys = new List<string>();
            if (string.IsNullOrEmpty(subject))
                return issueKeys;
            try
            {
                foreach (Match match in Regex.Matches(subject, @"\b(?:" + pattern + @")-\d+\b"))
                {
                    if (!issueKeys.Contains(match.Value))
                        issueKeys.Add(match.Value);
                }
            }
            catch (ArgumentException ex)
            {
                if (_userProperties.isLogging())
                    _logger.Debug("GetIssueKeyFromSubject: invalid issue key pattern " + pattern + ": " + ex.Message);
            }
            return issueKeys;
        }

        /// <summary>
        /// Tells the user when the pattern is empty or no valid regular expression.
        /// </summary>
        public static bool isIssueKeyPatternValid(string pattern)
        {
            string error = null;
            if (string.IsNullOrEmpty(pattern))
            {
                error = "";
            }
            else
            {
                try
                {
                    new Regex(pattern);
                }
                catch (ArgumentException ex)
                {
                    error = "\r\n\r\n" + ex.Message;
                }
            }

            if (error == null)
                return true;
            ResourceManager resMan = new ResourceManager("outlook2jira.WinFormStrings", typeof(O2JUtils).Assembly);
            MessageBox.Show(resMan.GetString("invalidIssueKeyPattern") + error, resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Compares dotted versions part by part as numbers; missing parts count as 0 and a part
        /// counts by its leading digits, so "8.20.0-SNAPSHOT" is 8.20.0 and "" is 0.
        /// </summary>
        public static bool IsVersion1SmallerThanVersion2(string v1, string v2)
        {
            int[] parts1 = versionParts(v1);
            int[] parts2 = versionParts(v2);
            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                int part1 = i < parts1.Length ? parts1[i] : 0;
                int part2 = i < parts2.Length ? parts2[i] : 0;
                if (part1 != part2)
                    return part1 < part2;
            }
            return false;
        }

        private static int[] versionParts(string version)
        {
            return (version ?? "").Split('.').Select(part =>
            {
                int number;
                return int.TryParse(Regex.Match(part, @"^\s*\d+").Value, out number) ? number : 0;
            }).ToArray();
        }

        /// <summary>
        /// The Id of the project of the first mapping whose pattern matches the sender address and
        /// whose project is in the list; null when none does. Invalid patterns are skipped.
        /// </summary>
        public static string preselectProject(List<Project> projects, string senderAddress, int index)
        {
            if (string.IsNullOrEmpty(senderAddress))
                return null;
            foreach (RegExProjectMapping mapping in _userProperties.getProjectMapping(index))
            {
                if (string.IsNullOrEmpty(mapping.RegexPattern) || string.IsNullOrEmpty(mapping.ProjectKey))
                    continue;
                try
                {
                    if (!Regex.IsMatch(senderAddress, mapping.RegexPattern, RegexOptions.IgnoreCase))
                        continue;
                }
                catch (ArgumentException)
                {
                    continue;
                }
                Project project = projects.FirstOrDefault(p => mapping.ProjectKey.Trim().Equals(p.Key, StringComparison.OrdinalIgnoreCase));
                if (project != null)
                    return project.Id;
            }
            return null;
        }

        /// <summary>
        /// Looks for the runtime's version ("pv") in the machine-wide keys, 64 and 32 bit, and the
        /// per-user key. No registry, as under Mono, counts as not installed.
        /// </summary>
        public static bool IsWebView2RuntimeInstalled()
        {
            try
            {
                RegistryKey[] roots = { Registry.LocalMachine, Registry.LocalMachine, Registry.CurrentUser };
                string[] paths = { @"SOFTWARE\WOW6432Node\" + WEBVIEW2_CLIENT_KEY, @"SOFTWARE\" + WEBVIEW2_CLIENT_KEY, @"Software\" + WEBVIEW2_CLIENT_KEY };
                for (int i = 0; i < roots.Length; i++)
                {
                    using (RegistryKey key = roots[i].OpenSubKey(paths[i]))
                    {
                        string version = key?.GetValue("pv") as string;
                        if (!string.IsNullOrEmpty(version) && version != "0.0.0.0")
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
