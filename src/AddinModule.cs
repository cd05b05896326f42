using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using outlook2jira.Settings;

namespace outlook2jira
{
    /// <summary>
    /// The module Outlook loads: the ribbon commands Create issue, Add comment and Settings, which
    /// act on the mail selected in Outlook's active explorer.
    /// </summary>
    public class AddinModule : ADXAddinModule
    {
        public AddinModule()
        {
            AddButton("create-issue", "Create issue", (s, c, p) => OpenForSelectedMail(mail => new CreateIssueDialog(mail, 0).ShowDialog()));
            AddButton("add-comment", "Add comment", (s, c, p) => OpenForSelectedMail(mail => new AddCommentDialog(mail, 0).ShowDialog()));
            AddButton("settings", "Settings", (s, c, p) => OpenSettings());
        }

        private void AddButton(string id, string caption, ADXRibbonOnAction_EventHandler onClick)
        {
            var button = new ADXRibbonButton { Id = id, Caption = caption };
            button.OnClick += onClick;
            RibbonControls.Add(button);
        }

        /// <summary>
        /// With no profile saved yet the profile window opens instead; with no mail selected
        /// nothing happens.
        /// </summary>
        private void OpenForSelectedMail(System.Action<MailItem> openDialog)
        {
            if (O2JSettings.Settings.Servers.Count == 0)
            {
                OpenSettings();
                return;
            }
            Selection selection = ((Application)HostApplication).ActiveExplorer()?.Selection;
            if (selection != null && selection.Count > 0 && selection[1] is MailItem mail)
            {
                openDialog(mail);
            }
        }

        private static void OpenSettings()
        {
            using (var profiles = new ConfigProfiles())
            {
                profiles.ShowDialog();
            }
        }
    }
}
