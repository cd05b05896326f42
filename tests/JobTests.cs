/*
 * Runs each job of the add-in end to end through its forms: the ribbon buttons of AddinModule, the
 * profile window ConfigLogin and the options window ConfigAdvanced. An Outlook Application whose
 * explorer selection holds the test mail supplies the mail. Given a callback, MessageBoxes hands
 * each opened form to the test, which records it and closes it. Saved options are checked through
 * O2JSettings, and once by reading the settings file back. The Outlook Application alias is needed
 * because System.Windows.Forms also declares Application, so the Windows Forms one is written out
 * in full where it is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Toolkit.Forms.UI.Controls;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using Xunit;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace outlook2jira.Tests
{
    /// <summary>
    /// One test a job, through the forms as the add-in joins them, against the stand-in Jira.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void CreateIssueButtonOpensTheDialogForTheSelectedMail()
        {
            TestJira.ResetProfile();
            var outlook = new Application();
            // The ribbon button is expected to act on the mail in the explorer selection.
            outlook.Explorer.Selection.Add(TestMail.Create());
            var module = new AddinModule { HostApplication = outlook };
            var opened = new List<string>();

            using (new MessageBoxes(form =>
            {
                // Records the form type and subject, then closes the form so the click can return.
                opened.Add(form.GetType().Name + ": " + Reflect.Get<TextBox>(form, "textBoxSubject").Text);
                form.Close();
            }))
            {
                module.RibbonControls.Single(x => x.Id == "create-issue").Click();
            }

            // Exactly one form is expected: the create dialog, showing the subject of the selected
            // mail.
            Assert.Equal(new[] { "CreateIssueDialog: RE: [SUP-1] Printer on floor 2 is out of toner" }, opened);
        }

        [Fact]
        public void WithoutProfileTheProfileWindowOpensAndWithoutMailNothing()
        {
            TestJira.ResetProfile();
            var module = new AddinModule { HostApplication = new Application() };
            var opened = new List<string>();
            using (new MessageBoxes(form => { opened.Add(form.GetType().Name); form.Close(); }))
            {
                // With a profile but no selected mail, add-comment is expected to open nothing.
                module.RibbonControls.Single(x => x.Id == "add-comment").Click();
                // The profiles are then removed and a mail is selected, so create-issue must open
                // the profile window instead of the dialog.
                O2JSettings.Settings.Servers.Clear();
                ((Application)module.HostApplication).Explorer.Selection.Add(TestMail.Create());
                module.RibbonControls.Single(x => x.Id == "create-issue").Click();
            }

            Assert.Equal(new[] { "ConfigProfiles" }, opened);
        }

        [Fact]
        public void ConfigLoginTestsTheConnectionSavesANewProfileAndEditsIt()
        {
            O2JSettings settings = TestJira.ResetProfile();
            int refreshed = 0;
            // The callback counts refreshes, so the test can check that saving asks the caller to
            // refresh.
            var login = new ConfigLogin(() => refreshed++);
            Reflect.Get<TextBox>(login, "textBoxProfileName").Text = "Second";
            // The trailing slash is expected to be trimmed on save.
            Reflect.Get<TextBox>(login, "textBoxJiraUrl").Text = TestJira.Jira.Url + "/";
            Reflect.Get<TextBox>(login, "textBoxUsername").Text = "jdoe";
            Reflect.Get<TextBox>(login, "textBoxPassword").Text = "secret";
            using (var boxes = new MessageBoxes())
            {
                // Test connection shows the single message, which names the Jira user's display
                // name, and saving must add no second message.
                Reflect.Click(login, "button_testConnection_Click");
                Reflect.Click(login, "buttonSave_Click");
                Assert.Contains("John Doe", Assert.Single(boxes.Texts));
            }

            // The new profile is appended at index 1, next to the reset one, with the server
            // version read from Jira and the password stored.
            Assert.Equal(2, settings.Servers.Count);
            Assert.True(refreshed > 0);
            Assert.Equal(TestJira.Jira.Url, settings.getJiraUrl(1));
            Assert.Equal("8.20.0", settings.getJiraVersion(1));
            Assert.Equal("secret", settings.getJiraPassword(1));

            // The index constructor opens profile 1 for editing, and saving it is expected to
            // replace that profile's password.
            var edit = new ConfigLogin(1, () => refreshed++);
            Assert.Equal("jdoe", Reflect.Get<TextBox>(edit, "textBoxUsername").Text);
            Reflect.Get<TextBox>(edit, "textBoxPassword").Text = "changed";
            Reflect.Click(edit, "buttonSave_Click");
            Assert.Equal("changed", settings.getJiraPassword(1));
        }

        [Fact]
        public void NewProfileKeepsNonAsciiCredentials()
        {
            O2JSettings settings = TestJira.ResetProfile();
            var login = new ConfigLogin(() => { });
            Reflect.Get<TextBox>(login, "textBoxProfileName").Text = "Umlaut";
            // The non-ASCII user name and password must come back unchanged from the stored
            // profile.
            Reflect.Get<TextBox>(login, "textBoxUsername").Text = "jörg";
            Reflect.Get<TextBox>(login, "textBoxPassword").Text = "pässwört";
            Reflect.Click(login, "buttonSave_Click");

            Assert.Equal("jörg", settings.getJiraUsername(1));
            Assert.Equal("pässwört", settings.getJiraPassword(1));
        }

        [Fact]
        public void CloudUrlWithoutHttpsStopsTheSave()
        {
            O2JSettings settings = TestJira.ResetProfile();
            var login = new ConfigLogin(() => { });
            Reflect.Get<TextBox>(login, "textBoxProfileName").Text = "Cloud";
            Reflect.Get<CheckBox>(login, "checkBoxJiraCloud").Checked = true;
            // A Cloud URL over plain http must be refused with a message mentioning https, and no
            // profile is added.
            Reflect.Get<TextBox>(login, "textBoxJiraUrl").Text = "http://example.atlassian.net";
            Reflect.Get<TextBox>(login, "textBoxApiToken").Text = "token123";
            using (var boxes = new MessageBoxes())
            {
                Reflect.Click(login, "buttonSave_Click");
                Assert.Contains("https", Assert.Single(boxes.Texts));
            }

            Assert.Single(settings.Servers);
        }

        [Fact]
        public void ConfigAdvancedLoadsTypesAndFieldsFromJiraAndSavesTheOptions()
        {
            O2JSettings settings = TestJira.ResetProfile();
            var advanced = new ConfigAdvanced(0, () => { });

            Assert.Equal(5, Reflect.Get<ComboBox>(advanced, "comboBoxAllIssueTypes").Items.Count);
            ComboBox sender = Reflect.Get<ComboBox>(advanced, "comboBoxCFMapSender");
            // Each field list starts with an entry of id 0. The sender list offers three custom
            // fields while the date/time list offers only customfield_10103, so the two lists are
            // filtered differently.
            Assert.Equal(new[] { "0", "customfield_10100", "customfield_10101", "customfield_10102" }, sender.Items.Cast<Field>().Select(x => x.Id));
            Assert.Equal(new[] { "0", "customfield_10103" }, Reflect.Get<ComboBox>(advanced, "comboBoxCFMapDateTime").Items.Cast<Field>().Select(x => x.Id));

            Reflect.Get<CheckBox>(advanced, "checkBoxHeaderInformation").Checked = true;
            sender.SelectedValue = "customfield_10100";
            // Format index 2 is expected to be saved as the text "HTML (*.html)".
            Reflect.Get<ComboBox>(advanced, "comboBoxMailAsAttachmentMailFormat").SelectedIndex = 2;
            Reflect.Click(advanced, "buttonSave_Click");

            // Reads the settings file from disk, so the check covers what was written to disk and
            // not only the object in memory.
            O2JSettings stored = Newtonsoft.Json.JsonConvert.DeserializeObject<O2JSettings>(System.IO.File.ReadAllText(O2JSettings.SettingsFile));
            Assert.True(stored.isHeaderInformation(0));
            Assert.Equal("customfield_10100", stored.getCopyMailAddressToCFSender(0));
            Assert.Equal("HTML (*.html)", stored.getAddMailAsAttachmentMailFormat(0));
            // No default issue type was chosen, so "0" is expected.
            Assert.Equal("0", stored.getDefaultIssueType(0));
        }

        [Fact]
        public void DraggingTheEmptyNewMappingRowOntoAMappingMovesNothing()
        {
            O2JSettings settings = TestJira.ResetProfile();
            settings.setProjectMapping(new[] { new RegExProjectMapping { ProjectKey = "SUP", RegexPattern = ".*@example.com" } }, 0);
            var advanced = new ConfigAdvanced(0, () => { });
            var grid = Reflect.Get<DataGridView>(advanced, "dgvProjectMapping");
            // The window is shown, every enclosing tab page is selected and DoEvents lets the grid
            // lay out. Without this, the row rectangles below would be empty.
            advanced.Show();
            for (Control c = grid; c.Parent != null; c = c.Parent)
                (c.Parent as TabControl)?.SelectTab((TabPage)c);
            System.Windows.Forms.Application.DoEvents();

            // Row 1 is the grid's empty new-row entry and row 0 is the single mapping.
            System.Drawing.Rectangle newRow = grid.GetRowDisplayRectangle(1, false), mapping = grid.GetRowDisplayRectangle(0, false);
            Reflect.Call(advanced, "dgvProjectMapping_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, newRow.X + 20, newRow.Y + 5, 0));
            // The drop point is converted to screen coordinates for DragEventArgs, while
            // MouseEventArgs above takes client coordinates.
            var drop = grid.PointToScreen(new System.Drawing.Point(mapping.X + 20, mapping.Y + 5));
            Reflect.Call(advanced, "dgvProjectMapping_DragDrop", null, new DragEventArgs(null, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            advanced.Close();

            // The list must still hold only SUP: dragging the new-row entry must neither add nor
            // move anything.
            Assert.Equal(new[] { "SUP" }, Reflect.Get<System.ComponentModel.BindingList<RegExProjectMapping>>(advanced, "_regExMappings").Select(x => x.ProjectKey));
        }

        [Fact]
        public void InvalidCustomKeyPatternStopsTheSave()
        {
            O2JSettings settings = TestJira.ResetProfile();
            var advanced = new ConfigAdvanced(0, () => { });
            Reflect.Get<RadioButton>(advanced, "radioButtonCommentCustomPattern").Checked = true;
            // "[A-Z" is an unclosed character class and so an invalid regular expression.
            Reflect.Get<TextBox>(advanced, "textBoxCommentCustomPattern").Text = "[A-Z";
            Reflect.Get<CheckBox>(advanced, "checkBoxDoNotAddSummary").Checked = true;
            using (var boxes = new MessageBoxes())
            {
                Reflect.Click(advanced, "buttonSave_Click");
                Assert.Single(boxes.Texts);
            }

            // Nothing from the edit is saved, not even the summary option that was checked
            // alongside the invalid pattern.
            Assert.False(settings.isDoNotAddSummary(0));
            Assert.False(settings.isUseCustomIssueKeyPattern(0));
        }

        [Fact]
        public void FailingConnectionFallsBackToConfigLogin()
        {
            O2JSettings settings = TestJira.ResetProfile();
            // A wrong password makes the load from Jira fail when ConfigAdvanced is built.
            settings.setJiraPassword("wrong", 0);
            var opened = new List<string>();
            using (var boxes = new MessageBoxes(form => { opened.Add(form.GetType().Name); form.Close(); }))
            {
                new ConfigAdvanced(0, () => { });
                Assert.NotEmpty(boxes.Texts);
            }

            // After the error messages, the login window is the only form expected to open.
            Assert.Equal(new[] { "ConfigLogin" }, opened);
        }
    }
}
