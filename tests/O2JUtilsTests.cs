/*
 * Checks the O2JUtils helpers that turn a mail into Jira content: the wiki description and header,
 * the issue keys in a subject, the mail's file name, markup for checked attachments, version
 * comparison and project preselection. Each test resets profile 0, changes only the settings its
 * helper reads and compares exact strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using outlook2jira.Utils;
using Xunit;

namespace outlook2jira.Tests
{
    public class O2JUtilsTests
    {
        [Fact]
        public void DescriptionIsWikifiedWithHeaderAndMailPlaceholderAndTheHeaderComesOutAgain()
        {
            O2JSettings settings = TestJira.ResetProfile();
            settings.setAddMailAsAttachment(true, 0);
            MailItem mail = TestMail.Create();

            // The suffix argument goes in front of the extension of inline image names, as the
            // assert on image001 below shows.
            string description = O2JUtils.generateDescription(true, mail, "_20240305_1407", false, 0);
            string header = O2JUtils.getMailHeader(mail);

            Assert.StartsWith(header, description);
            Assert.Contains("*From:* Jane Customer <jane.customer@example.com>", header);
            Assert.Contains("*Cc:* Bob Manager", header);
            Assert.Contains("the printer on *floor 2* still shows the warning:", description);
            Assert.Contains("!image001_20240305_1407.png!", description);
            // Because the mail is set to be attached, the description ends with the [^mail]
            // placeholder, which the dialog later replaces with the mail's file name.
            Assert.EndsWith("[^mail]", description);
            // Apart from the header, no HTML tag may remain in the text.
            Assert.DoesNotContain("<", description.Replace(header, ""));
            // Removing the header gives exactly the description built without one, so the header
            // is a plain prefix.
            Assert.Equal(O2JUtils.generateDescription(false, mail, "_20240305_1407", false, 0), description.Replace(header, string.Empty));

            // With wikify disabled, the text is expected to start with the greeting and carry none
            // of the wiki markup seen above.
            settings.setWikifyDisabled(true, 0);
            Assert.StartsWith("Hello,\r\nthe printer still shows the warning.", O2JUtils.generateDescription(false, mail, "", false, 0));
        }

        [Fact]
        public void IssueKeysComeFromTheSubjectOnceEachWithDefaultOrCustomPattern()
        {
            O2JSettings settings = TestJira.ResetProfile();

            // Trace: SUP-1 and DEV-12 match, the second SUP-1 is not repeated, lowercase sup-2 is
            // skipped and X- has no number, so two keys in order of first appearance.
            Assert.Equal(new[] { "SUP-1", "DEV-12" }, O2JUtils.GetIssueKeyFromSubject("RE: [SUP-1] see DEV-12 and SUP-1, not sup-2 or X-", null, 0));

            settings.setUseCustomIssueKeyPattern(true, 0);
            settings.setCustomIssueKeyPattern("DEV", 0);
            // With the custom pattern on, the stored "DEV" takes the place of the project part, so
            // only DEV-12 is found.
            Assert.Equal(new[] { "DEV-12" }, O2JUtils.GetIssueKeyFromSubject("RE: [SUP-1] see DEV-12", null, 0));
            // A pattern passed as an argument is used instead of the stored one.
            Assert.Equal(new[] { "SUP-1" }, O2JUtils.GetIssueKeyFromSubject("RE: [SUP-1] see DEV-12", "S[A-Z]+", 0));

            using (var boxes = new MessageBoxes())
            {
                // An invalid pattern returns false and shows one message, and a valid one shows
                // none.
                Assert.False(O2JUtils.isIssueKeyPatternValid("[A-Z"));
                Assert.True(O2JUtils.isIssueKeyPatternValid("[A-Z]+"));
                Assert.Single(boxes.Texts);
            }
        }

        [Fact]
        public void MailAttachmentFileNameFollowsNamingConventionAndFormat()
        {
            O2JSettings settings = TestJira.ResetProfile();
            MailItem mail = TestMail.Create();
            mail.Subject = "RE: Printer: \"floor 2\" / toner?";

            // Trace: the colons, quotes, slash and question mark are dropped from "RE: Printer:
            // "floor 2" / toner?". The spaces on both sides of the slash stay, which leaves a
            // double space, and the default format adds .msg.
            Assert.Equal("RE Printer floor 2  toner.msg", O2JUtils.getFileNameOfMailAttachment(mail, 0));

            settings.setAddMailAsAttachmentFileName("Date - Sender - Subject", 0);
            settings.setAddMailAsAttachmentMailFormat("HTML (*.html)", 0);
            // "Date - Sender - Subject" puts the mail's time stamp and sender name in front of the
            // cleaned subject, and the HTML format gives .html.
            Assert.Equal("20240305_1407 - Jane Customer - RE Printer floor 2  toner.html", O2JUtils.getFileNameOfMailAttachment(mail, 0));

            mail.Subject = new string('x', 300);
            // A 300-character subject is cut so that the whole name, extension included, is
            // exactly MAX_FILENAME_LENGTH long.
            Assert.Equal(Constants.MAX_FILENAME_LENGTH, O2JUtils.getFileNameOfMailAttachment(mail, 0).Length);
        }

        [Fact]
        public void MarkupIsAddedForCheckedAttachmentsNotYetReferenced()
        {
            O2JSettings settings = TestJira.ResetProfile();
            settings.setUseThumbnailAttribute(true, 0);
            MailItem mail = TestMail.Create();
            mail.Attachments.Add(new Attachment("photo.jpg", new byte[] { 1 }));
            Dictionary<int, Attachment> attachments = O2JUtils.getFilledAttachmentDictionary(mail.Attachments);
            var list = new CheckedListBox();
            list.Items.AddRange(new object[] { "image001.png", "invoice.pdf", "photo.jpg" });
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);

            // image001.png is checked but already referenced as !image001.png!, so it adds
            // nothing. photo.jpg is unchecked. Only invoice.pdf gets a link.
            string markup = O2JUtils.addMarkupForAttachments(list, attachments, "see !image001.png!", "", 0);

            Assert.Equal("\r\n[^invoice.pdf]", markup);
            list.SetItemChecked(2, true);
            // Once checked, photo.jpg is an image and the thumbnail setting is on, so it is
            // embedded with the thumbnail attribute.
            Assert.EndsWith("\r\n!photo.jpg|thumbnail!", O2JUtils.addMarkupForAttachments(list, attachments, "", "", 0));
        }

        [Fact]
        public void VersionsCompareNumericallyPartByPart()
        {
            // Parts compare as numbers: 7 < 8 gives true, 20 > 4 gives false, "8.4" counts as not
            // smaller than "8.4.0", and the "-SNAPSHOT" tail does not stop 8.3.9 from being below
            // 8.4.0.
            Assert.True(O2JUtils.IsVersion1SmallerThanVersion2("7.1.14", "8.4.0"));
            Assert.False(O2JUtils.IsVersion1SmallerThanVersion2("8.20.0", "8.4.0"));
            Assert.False(O2JUtils.IsVersion1SmallerThanVersion2("8.4", "8.4.0"));
            Assert.True(O2JUtils.IsVersion1SmallerThanVersion2("8.3.9-SNAPSHOT", "8.4.0"));
        }

        [Fact]
        public void ProjectIsPreselectedByTheFirstMatchingMappingOfAListedProject()
        {
            O2JSettings settings = TestJira.ResetProfile();
            var projects = new List<Project> { new Project { Id = "10000", Key = "SUP" }, new Project { Id = "10001", Key = "DEV" } };
            settings.setProjectMapping(new[]
            {
                new RegExProjectMapping { ProjectKey = "OPS", RegexPattern = "example" },
                new RegExProjectMapping { ProjectKey = "DEV", RegexPattern = "[" },
                new RegExProjectMapping { ProjectKey = "DEV", RegexPattern = "@EXAMPLE\\.com$" },
                new RegExProjectMapping { ProjectKey = "SUP", RegexPattern = "example" }
            }, 0);

            // OPS is skipped as it is not listed and the invalid "[" is skipped without throwing.
            // "@EXAMPLE\.com$" then matches the lowercase address, so case must be ignored, and
            // DEV's id 10001 wins before the SUP mapping is reached. No pattern matches the other
            // address, giving null.
            Assert.Equal("10001", O2JUtils.preselectProject(projects, "jane.customer@example.com", 0));
            Assert.Null(O2JUtils.preselectProject(projects, "someone@other.org", 0));
        }
    }
}
