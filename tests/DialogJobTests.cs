/*
 * Drives the create-issue dialog, the embedded-browser create page and the add-comment dialog,
 * each built from the same test mail and run against the test Jira. Every test first sets profile
 * 0 through ProfileForMail. That makes attachments preselected, attaches the mail itself, copies
 * the sender address to customfield_10100 and maps addresses ending in @example.com to project
 * DEV. The dialog buttons are expected to stop at the licence check with one message and no change
 * on the server. The private steps behind that check are then called by reflection, and their
 * results are read back from TestJira.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Toolkit.Forms.UI.Controls;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using Xunit;

namespace outlook2jira.Tests
{
    /// <summary>
    /// Create issue (REST and embedded browser) and Add comment. Each stops at the licence check;
    /// what follows the check is driven through the dialog's own code.
    /// </summary>
    public class DialogJobTests
    {
        private static O2JSettings ProfileForMail()
        {
            O2JSettings settings = TestJira.ResetProfile();
            settings.setPreselectAttachments(true, 0);
            settings.setPreselectAttachmentsAllOther(true, 0);
            settings.setAddMailAsAttachment(true, 0);
            settings.setCopyMailAddressToCFSender("customfield_10100", 0);
            settings.setProjectMapping(new[] { new RegExProjectMapping { ProjectKey = "DEV", RegexPattern = "@example\\.com$" } }, 0);
            return settings;
        }

        /// <summary>
        /// Reads the count while holding the Jira's SyncRoot, so the before and after counts are
        /// each taken as one consistent read.
        /// </summary>
        private static int IssueCount()
        {
            lock (TestJira.Jira.SyncRoot)
            {
                return TestJira.Jira.Issues.Count;
            }
        }

        [Fact]
        public void CreateIssueDialogIsFilledFromTheMailStopsAtTheLicenceAndCreatesBehindIt()
        {
            ProfileForMail();
            var dialog = new CreateIssueDialog(TestMail.Create(), 0);
            var description = Reflect.Get<RichTextBox>(dialog, "textBoxDescription");
            var attachments = Reflect.Get<CheckedListBox>(dialog, "checkedListBoxAttachments");

            // 10001 is expected because the sender address matches the DEV mapping set in
            // ProfileForMail.
            Assert.Equal("10001", Reflect.Get<ComboBox>(dialog, "comboBoxSelectProject").SelectedValue);
            Assert.Equal(new[] { "Bug", "Task", "Story" }, Reflect.Get<ComboBox>(dialog, "comboBoxSelectIssueType").Items.Cast<IssueType>().Select(x => x.Name));
            Assert.Equal("RE: [SUP-1] Printer on floor 2 is out of toner", Reflect.Get<TextBox>(dialog, "textBoxSubject").Text);
            // Attachments are preselected, yet only invoice.pdf is expected to be checked: the
            // inline image001.png stays unchecked.
            Assert.Equal(new[] { "invoice.pdf" }, attachments.CheckedItems.Cast<string>());
            string text = description.Text;
            // Checking the header box must put the wiki-formatted header in front of the
            // description, and unchecking must restore exactly the earlier text, so toggling
            // neither piles up nor loses text.
            Reflect.Get<CheckBox>(dialog, "checkBoxAddHeaderInformation").Checked = true;
            Assert.StartsWith("*From:* Jane Customer", description.Text);
            Reflect.Get<CheckBox>(dialog, "checkBoxAddHeaderInformation").Checked = false;
            Assert.Equal(text, description.Text);

            int before = IssueCount();
            // The Create click should end at the licence check, with exactly one message about the
            // licence and an unchanged issue count.
            using (var boxes = new MessageBoxes())
            {
                Reflect.Click(dialog, "buttonCreateIssue_Click");
                Assert.Contains("license", Assert.Single(boxes.Texts));
            }
            Assert.Equal(before, IssueCount());

            // What the button would do after the check is replayed by hand. prepareIssueFields
            // builds the fields, the dialog's own client creates the issue, and
            // AddAttachmentsAfterIssueCreation uploads the checked file and the saved mail.
            var fields = (IssueFields)Reflect.Call(dialog, "prepareIssueFields", "10001", "1");
            string key = Reflect.Get<IJiraRemoteClient>(dialog, "_remoteJiraClient").CreateIssue("10001", "1", fields).Key;
            dialog.AddAttachmentsAfterIssueCreation(key);

            var issue = TestJira.Issue(key);
            Assert.Equal("RE: [SUP-1] Printer on floor 2 is out of toner", issue.Summary);
            // The [^mail] placeholder is expected to have become a link to the mail's file name,
            // in which the subject's colon is dropped.
            Assert.Contains("[^RE [SUP-1] Printer on floor 2 is out of toner.msg]", issue.Description);
            Assert.Equal("jane.customer@example.com", issue.CustomFields["customfield_10100"]);
            Assert.Equal(new[] { "invoice.pdf", "RE [SUP-1] Printer on floor 2 is out of toner.msg" }, issue.Attachments.Select(x => x.FileName));
            // Closes any O2JMessageBox still open, so none is left in Application.OpenForms.
            Application.OpenForms.OfType<O2JMessageBox>().ToList().ForEach(x => x.Close());
        }

        [Fact]
        public void EmbeddedBrowserFillsTheCreatePageAndUploadsAttachmentsToTheCreatedIssue()
        {
            ProfileForMail();
            var dialog = new CreateIssueDialog(TestMail.Create(), 0);
            var fields = (IssueFields)Reflect.Call(dialog, "prepareIssueFields", "10000", "3");
            // The constructor is expected to navigate and inject its scripts. The stub WebView
            // records scripts instead of running them, so the asserts below check the script text.
            var browser = new CreateIssueWebView(0, "10000", "3", fields, true) { Owner = dialog };
            WebView webView = browser.Controls.OfType<WebView>().Single();

            Assert.Equal(TestJira.Jira.Url + "/secure/CreateIssue.jspa?pid=10000&issuetype=3", webView.Source.ToString());
            Assert.Contains(webView.Scripts, x => x.Contains("getElementById('summary').value = \"RE: [SUP-1] Printer on floor 2 is out of toner\""));
            Assert.Contains(webView.Scripts, x => x.Contains("getElementById('description').value") && x.Contains("floor 2"));
            Assert.Contains(webView.Scripts, x => x.Contains("getElementById('customfield_10100').value = \"jane.customer@example.com\""));
            Assert.Contains(webView.Scripts, x => x.Contains("assign-to-me-trigger"));

            // The recorded scripts run nowhere, so the page itself creates nothing. The issue is
            // made over REST instead, and its browse URL is then opened, as Jira does after a
            // create.
            string key = new JiraRestClient(0).CreateIssue("10000", "3", new IssueFields { Summary = fields.Summary }).Key;
            // The stub raises navigation events synchronously. The uploads and the closing
            // triggered by reaching the browse page have therefore finished before the next line
            // runs.
            webView.Navigate(TestJira.Jira.Url + "/browse/" + key);

            Assert.Equal(new[] { "invoice.pdf", "RE [SUP-1] Printer on floor 2 is out of toner.msg" }, TestJira.Issue(key).Attachments.Select(x => x.FileName));
            // After uploading, the browser form is expected to be closed or hidden.
            Assert.True(browser.IsDisposed || !browser.Visible);
            Application.OpenForms.OfType<O2JMessageBox>().ToList().ForEach(x => x.Close());
        }

        [Fact]
        public void AddCommentDialogFindsIssuesStopsAtTheLicenceAndCommentsBehindIt()
        {
            ProfileForMail();
            var dialog = new AddCommentDialog(TestMail.Create(), 0);
            var issues = Reflect.Get<ListBox>(dialog, "listBoxIssues");

            // The key field is expected to be prefilled with the issue key found in the subject.
            Assert.Equal("SUP-1", Reflect.Get<TextBox>(dialog, "textBoxIssueKey").Text);
            // CopyAction is expected to look up that key and list SUP-1. The DEV preselection
            // comes from the sender mapping.
            Reflect.Click(dialog, "CopyAction");
            Assert.Equal(new[] { "SUP-1" }, issues.Items.Cast<JiraIssue>().Select(x => x.Key));
            Assert.Equal("DEV", Reflect.Get<ComboBox>(dialog, "comboBoxSelectProject").SelectedValue);

            // Switches to the first project in the list, and pressing Return in the pattern box is
            // expected to run the search, which finds only SUP-2.
            Reflect.Get<ComboBox>(dialog, "comboBoxSelectProject").SelectedIndex = 0;
            Reflect.Get<TextBox>(dialog, "textBoxSearchPattern").Text = "vpn";
            Reflect.Call(dialog, "textBoxSearchPattern_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "SUP-2" }, issues.Items.Cast<JiraIssue>().Select(x => x.Key));

            issues.SelectedIndex = 0;
            // Adding the comment must also stop at the licence check with a single message,
            // leaving SUP-2 without comments.
            using (var boxes = new MessageBoxes())
            {
                Reflect.Click(dialog, "buttonAddComment_Click");
                Assert.Contains("license", Assert.Single(boxes.Texts));
            }
            Assert.Empty(TestJira.Issue("SUP-2").Comments);

            // The whole array is passed so that a value the call writes back into its fourth slot
            // can be read afterwards; an empty string is expected there.
            var args = new object[] { "SUP-2", "", true, null };
            Reflect.Call(dialog, "addComment", args);

            Assert.Equal("", args[3]);
            Assert.Contains("the printer on *floor 2*", TestJira.Issue("SUP-2").Comments.Single().Body);
            // The comment is expected to carry the wikified mail text, and the checked file and
            // the saved mail are uploaded alongside it.
            Assert.Equal(new[] { "invoice.pdf", "RE [SUP-1] Printer on floor 2 is out of toner.msg" }, TestJira.Issue("SUP-2").Attachments.Select(x => x.FileName));
        }
    }
}
