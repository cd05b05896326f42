/*
 * Lets the user add the text of an Outlook mail, its attachments or both to one or more existing
 * Jira issues. The constructor runs PopulateServer, then LoadAndPreselectProjects (which creates
 * the REST client and fills the project list), then PopulateForm (which needs that client for
 * statuses and issue types), then SetIssueKeyFromMail. Issues are found either by a text search
 * that searchForIssues turns into JQL, or by key through GetIssueByKey. Both paths end in
 * renderSearchResult, which fills listBoxIssues and recomputes whether the add button is visible.
 * All settings and client calls read the shared _index, and a profile switch changes it and reruns
 * the load steps in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NLog;
using outlook2jira.Exceptions;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using outlook2jira.Utils;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;

namespace outlook2jira
{
    internal partial class AddCommentDialog : Form
    {
        /// <summary>
        /// The mail the dialog works on. Its subject, sender, header and attachments are read from
        /// it.
        /// </summary>
        private MailItem _mailItem;
        /// <summary>
        /// Read once in the constructor. It is not refreshed on a profile switch, and it decides
        /// whether each built JQL query is logged.
        /// </summary>
        private bool _logging;
        /// <summary>
        /// Filled by PopulateForm from the mail's attachments. It is handed to O2JUtils together
        /// with checkedListBoxAttachments so that the checked entries can be matched to the actual
        /// attachment objects.
        /// </summary>
        private Dictionary<int, Attachment> _attachmentDictionary;
        /// <summary>
        /// Set whenever the header check box is ticked, so that unticking it can remove exactly the
        /// same text from the description.
        /// </summary>
        private string _mailHeader;
        /// <summary>
        /// Source of every localized caption and message string shown by this dialog.
        /// </summary>
        private readonly System.Resources.ResourceManager _resMan = new System.Resources.ResourceManager("outlook2jira.WinFormStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Index of the current server profile in _userProperties.Servers. Nearly every settings
        /// call and O2JUtils call takes it.
        /// </summary>
        private int _index;
        /// <summary>
        /// Computed once per PopulateForm, as either a timestamp suffix in the form _yyyyMMdd_HHmm
        /// or an empty string. The names in the attachment list, the attachment markup and the
        /// uploads all use the same value, so they stay consistent.
        /// </summary>
        private string _attachmentSuffix;
        /// <summary>
        /// Replaced by LoadAndPreselectProjects on each load, so it always targets the profile in
        /// _index.
        /// </summary>
        private IJiraRemoteClient _remoteJiraClient;
        /// <summary>
        /// A single instance serves the debounced searches of both the search-pattern box and the
        /// issue-key box.
        /// </summary>
        private DebounceDispatcher _debounceTimer = new DebounceDispatcher();

        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private static O2JSettings _userProperties = O2JSettings.Settings;

        /// <summary>
        /// InitializeComponent must run first, because every later step writes to controls.
        /// _remoteJiraClient exists only after LoadAndPreselectProjects, and both PopulateForm and
        /// SetIssueKeyFromMail depend on it.
        /// </summary>
        public AddCommentDialog(MailItem mail, int index)
        {
            _index = index;
            _mailItem = mail;
            _logging = _userProperties.isLogging();
            InitializeComponent();
            PopulateServer();
            LoadAndPreselectProjects();
            PopulateForm();

            // The profile chooser in the left panel is only shown when two or more servers are
            // configured.
            if(_userProperties.Servers.Count < 2)
                splitContainerProfiles.Panel1Collapsed = true;

            SetIssueKeyFromMail();
        }

        /// <summary>
        /// Returns early when no projects were loaded. In that case the description, the attachment
        /// list and the status and issue type lists keep their previous contents.
        /// </summary>
        private void PopulateForm()
        {
            if (comboBoxSelectProject.Items.Count == 0)
                return;

            checkBoxAddHeaderInformation.Checked = _userProperties.isHeaderInformation(_index);
            checkBoxAddMailAsAttachment.Checked = _userProperties.isAddMailAsAttachment(_index);
            _attachmentSuffix = _userProperties.isAddTimestampToAttachmentFilename(_index) ? DateTime.Now.ToString("_yyyyMMdd_HHmm") : "";
            
            // When the profile disables the description, the text box keeps whatever text it
            // already had.
            if (!_userProperties.isDoNotAddDescription(_index))
            {
                bool isAddSubjectToComment = _userProperties.isAddSubjectToComment(_index);
                textBoxDescription.Text = O2JUtils.generateDescription(checkBoxAddHeaderInformation.Checked, _mailItem, _attachmentSuffix, isAddSubjectToComment, _index);
            }
            Attachments attachments = _mailItem.Attachments;
            _attachmentDictionary = O2JUtils.getFilledAttachmentDictionary(attachments);

            // Cleared first because PopulateForm runs again after every profile switch.
            checkedListBoxAttachments.Items.Clear();
            foreach (KeyValuePair<int, Attachment> item in _attachmentDictionary)
            {
                string attachmentFileNameWithSuffix = O2JUtils.getAttachmentNameWithSuffix(item.Value.FileName, _attachmentSuffix);
                // Whether an item starts checked is decided from its suffixed file name and the
                // current profile.
                checkedListBoxAttachments.Items.Add(attachmentFileNameWithSuffix, O2JUtils.preselectAttachment(attachmentFileNameWithSuffix, _index));
            }
           
            textBoxDescription.SelectionStart = 0;
            // Stays hidden until setAddCommentButtonStatus finds a selected issue together with
            // something to send.
            buttonAddComment.Visible = false;
            try
            {
                // The calls and the cast sit inside the try, so any failure shows one error box
                // and leaves the filter lists as they were.
                List<Status> statuses = (List<Status>)_remoteJiraClient.GetStatuses();

                statuses = statuses.OrderBy(x => x.Name).ToList();
                listBoxStatus.DisplayMember = "Name";
                listBoxStatus.ValueMember = "Id";
                listBoxStatus.DataSource = statuses;
                // Binding a DataSource selects the first item by default. Without this call, that
                // status would silently narrow every search.
                listBoxStatus.ClearSelected();

                List<IssueType> issueTypes = (List<IssueType>) _remoteJiraClient.GetIssueTypes();
                issueTypes = issueTypes.OrderBy(x => x.Name).ToList();
                listBoxissueTypes.DisplayMember = "Name";
                listBoxissueTypes.ValueMember = "Id";
                listBoxissueTypes.DataSource = issueTypes;
                listBoxissueTypes.ClearSelected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Puts keyboard focus in the search box, so typing starts a search right away.
            this.ActiveControl = this.textBoxSearchPattern;
        }

        /// <summary>
        /// Issue keys found in the subject are written into the key box joined by ", ". If any were
        /// found, they are looked up at once instead of waiting for the debounced lookup that the
        /// text change also schedules.
        /// </summary>
        private void SetIssueKeyFromMail()
        {
            List<string> issueNumbers = O2JUtils.GetIssueKeyFromSubject(_mailItem.Subject, null, _index);
            textBoxIssueKey.Text = string.Join(", ", issueNumbers);

            if(issueNumbers.Count != 0)
                GetIssueByKey(issueNumbers);
        }

        /// <summary>
        /// _index must be a valid position in Servers, otherwise setting SelectedIndex throws.
        /// </summary>
        private void PopulateServer()
        {
			comboBoxSelectProfile.DataSource = _userProperties.Servers.ToList();
			comboBoxSelectProfile.DisplayMember = "Display";
			comboBoxSelectProfile.SelectedIndex = _index;
        }

        /// <summary>
        /// Creates a fresh client for the profile in _index. When the server reports a version
        /// different from the stored one, it stores the new version and a deployment type, where a
        /// deployment type containing "cloud" in any case counts as cloud. It then loads projects
        /// either from the create metadata or from the visible-projects call.
        /// </summary>
        private void LoadAndPreselectProjects()
        {
            List<Project> allProjects = new List<Project>();
            try
            {
                _remoteJiraClient = new JiraRestClient(_index);
                var serverInfo = _remoteJiraClient.GetServerInfo();
                if (!_userProperties.getJiraVersion(_index).Equals(serverInfo.Version))
                {
                    _userProperties.setJiraVersion(serverInfo.Version, _index);

                    var deploymentType = serverInfo.DeploymentType.ToLower().Contains("cloud") ? Constants.DEPLOYMENT_TYPE_CLOUD : Constants.DEPLOYMENT_TYPE_SERVER;
                    _userProperties.setJiraDeploymentType(deploymentType, _index);
                    _userProperties.Save();
                }

                // use the create meta data if 1) on cloud or 2) version is below 8.4.0
                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD) ||
                    O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "8.4.0"))
                {
                    allProjects = _remoteJiraClient.GetProjectsAndIssueTypesByCreateMeta().Projects.ToList();
                }
                else
                {
                    allProjects = _remoteJiraClient.GetAllVisibleProjects().ToList();
                }
            }
            catch (Exception ex)
            {
                // allProjects stays empty after a failure, so the else branch below also shows the
                // no-projects message and unbinds the project combo.
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reset dropdowns and form fields
                listBoxissueTypes.DataSource = null;
                listBoxStatus.DataSource = null;
                listBoxIssues.DataSource = null;
                textBoxSearchPattern.Text = string.Empty;
                textBoxIssueKey.Text = string.Empty;
                textBoxSearchPattern.Enabled = false;
                textBoxIssueKey.Enabled = false;
            }

            // A pseudo-project with Id "0" and an empty Key is inserted at index 0.
            // searchForIssues and the project handler treat index 0 as "no project filter".
            if (allProjects.Count > 0)
            {
                Project defaultProject = new Project();
                defaultProject.Name = _resMan.GetString("addCommentGlobalSearch");
                defaultProject.Id = "0";
                defaultProject.Key = "";
                ArrayList arrayList = new ArrayList();
                arrayList.AddRange(allProjects);
                arrayList.Insert(0, defaultProject);
                
                comboBoxSelectProject.DisplayMember = "Display";
                comboBoxSelectProject.ValueMember = "Key";
                comboBoxSelectProject.DataSource = arrayList;
                // Gives the auto-complete combo the Display strings of the bound projects to match
                // typed text against.
                comboBoxSelectProject.PropertySelector = collection =>
                    collection.Cast<Project>().Select(p => p.Display);
                // This runs again on every profile switch, so the handler is detached before it is
                // added.
                comboBoxSelectProject.LostFocus -= ComboBoxSelectProjectOnLostFocus;
                comboBoxSelectProject.LostFocus += ComboBoxSelectProjectOnLostFocus;

                // preselectProject returns a project Id or null. A non-null Id must belong to
                // allProjects, otherwise First throws. Setting SelectedValue then raises
                // SelectedValueChanged, which fills the key box with that project's key prefix.
                string selectedProject = O2JUtils.preselectProject(allProjects, O2JUtils.GetSendersMailAddressFromMailitem(_mailItem), _index);
                
                if (selectedProject != null)
                    comboBoxSelectProject.SelectedValue = allProjects.First(p => p.Id == selectedProject).Key;

                // Re-enables the search boxes, which an earlier failed load may have disabled.
                textBoxSearchPattern.Enabled = true;
                textBoxIssueKey.Enabled = true;
            }
            else
            {
                MessageBox.Show(_resMan.GetString("noProjectsFound"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                buttonAddComment.Visible = false;
                // With no items bound, PopulateForm and searchForIssues return immediately.
                comboBoxSelectProject.DataSource = null;
            }
        }

        /// <summary>
        /// Resolves free text typed into the project combo when it loses focus. FindString picks
        /// the first item whose text starts with the typed text, ignoring case. When nothing
        /// matches, the selection falls back to index 0, the global search entry.
        /// </summary>
        private void ComboBoxSelectProjectOnLostFocus(object sender, EventArgs e)
        {
            if (!(sender is ComboBox comboBox))
                return;
 
            var matchIndex = comboBox.FindString(comboBox.Text);
            comboBox.SelectedIndex = matchIndex >= 0 ? matchIndex : 0;
        }

        /// <summary>
        /// Builds a JQL query from the project, the search text, the field check boxes and the
        /// selected statuses and types. For example, project ABC, text "login", Summary and Comment
        /// ticked and status 3 give: project = ABC AND (summary ~ "login*" OR comment ~ "login*")
        /// AND status in (3) ORDER BY issuekey DESC.
        /// </summary>
        private void searchForIssues()
        {
            if (comboBoxSelectProject.Items.Count == 0)
                return;

            string jql = "";
            if (comboBoxSelectProject.SelectedIndex != 0)
                jql = "project = " + comboBoxSelectProject.SelectedValue + " AND ";

            string searchPattern = textBoxSearchPattern.Text.Trim();
            // Removes characters that have special meaning in JQL text search or would close the
            // quoted term, since the term is placed inside "...".
            searchPattern = searchPattern.Replace("*", "").Replace("/", "").Replace("\"", "").Replace("~", "").Replace("!", "").Replace("(", "").Replace(")", "").Replace("[", "").Replace("]", "").Replace("{", "").Replace("}", "").Replace("^", "");

            // The trailing * makes the last word match as a prefix, so "log" also finds "login".
            if (!String.IsNullOrEmpty(searchPattern))
                searchPattern = searchPattern + "*"; // wildcard search after a term

            if (checkBoxSummary.Checked || checkBoxDescription.Checked || checkBoxComment.Checked)
            {
                jql += "(";
                if (checkBoxSummary.Checked)
                    jql += "summary ~ \"" + searchPattern + "\"";
                if (checkBoxDescription.Checked)
                {
                    if (checkBoxSummary.Checked)
                        jql += " OR ";
                    jql += "description ~ \"" + searchPattern + "\"";
                }
                if (checkBoxComment.Checked)
                {
                    if (checkBoxSummary.Checked || checkBoxDescription.Checked)
                        jql += " OR ";
                    jql += "comment ~ \"" + searchPattern + "\"";
                }
 
                jql += ") ";
            }

            // Status ids are joined with ", ". The count check leaves out the separator after the
            // last id.
            if (listBoxStatus.SelectedItems.Count > 0)
            {
                jql += "AND status in (";
                int count = 1;
                foreach (Status selectedItem in listBoxStatus.SelectedItems)
                {
                    string statusId = selectedItem.Id;
                    jql += statusId;
                    if (count < listBoxStatus.SelectedItems.Count)
                    {
                        jql += ", ";
                    }
                    count++;
                }
                jql += ")";
            }

            if (listBoxissueTypes.SelectedItems.Count > 0)
            {
                jql += "AND issuetype in (";
                int count = 1;
                foreach (IssueType selectedItem in listBoxissueTypes.SelectedItems)
                {
                    string typeId = selectedItem.Id;
                    jql += typeId; 
                    if (count < listBoxissueTypes.SelectedItems.Count)
                    {
                        jql += ", ";
                    }
                    count++;
                }
                jql += ")";
            }

            // Newest issues come first, because issue keys are sorted in descending order.
            jql = jql + " ORDER BY issuekey DESC";
            if(_logging)_logger.Debug("Add as comment: JQL query: {0}", jql);

            // The query is built and logged every time but only sent when there is search text.
            // Empty text clears the result list instead.
            if (!String.IsNullOrEmpty(searchPattern))
            {
                try
                {
                    JiraSearchResult searchResults = _remoteJiraClient.SearchByJql(jql);
                    // A null result leaves the current list unchanged.
                    if (searchResults != null)
                    {
                        List<JiraIssue> result = searchResults.Issues;
                        renderSearchResult(result);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                listBoxIssues.DataSource = null;
                setAddCommentButtonStatus();
            }
                

        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource so that the first render already
        /// shows the Display strings. Binding selects the first issue, so a non-empty result can
        /// make the add button visible immediately.
        /// </summary>
        private void renderSearchResult(List<JiraIssue> remoteIssues)
        {
            if (remoteIssues != null && remoteIssues.Count > 0)
            {
                listBoxIssues.DisplayMember = "Display";
                listBoxIssues.ValueMember = "Key";
                listBoxIssues.DataSource = remoteIssues;
            }
            else
            {
                listBoxIssues.DataSource = null;
            }
            setAddCommentButtonStatus();
        }

        /// <summary>
        /// For the keys ABC-1 and ABC-2 the query is issuekey in (ABC-1,ABC-2). On a failure or an
        /// empty hit the result stays null, and the finally block clears the list. Both callers
        /// here leave showErrorMsg false, so failures stay silent.
        /// </summary>
        private void GetIssueByKey(List<string> issueKeys, bool showErrorMsg = false)
        {
            List<JiraIssue> result = null;
            try
            {

                string jql = "issuekey in (" + string.Join(",", issueKeys) + ")";

                JiraSearchResult searchResults = _remoteJiraClient.SearchByJql(jql);
                if (searchResults != null && searchResults.Issues.Count > 0)
                {                    
                    result = searchResults.Issues;
                }
            }
            catch (Exception)
            {
                if(showErrorMsg)
                    MessageBox.Show(String.Format(_resMan.GetString("searchIssueByKeyFailed"), String.Join(",", issueKeys)), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                renderSearchResult(result);
            }
        }

        private void buttonAddComment_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the license check passes for the current profile.
            var licenseManager = new LicenseManager(_index);
            if (!licenseManager.IsLicenseValid()) { return; }

            // The attachment markup is built once and reused for every selected issue.
            string imageMarkup = O2JUtils.addMarkupForAttachments(
                checkedListBoxAttachments,
                _attachmentDictionary,
                textBoxDescription.Text,
                _attachmentSuffix,
                _index
            );

            IList<string> issuesWithAddedComment = new List<string>();
            int counter = 1;
            bool releaseAttachment = false;
            string error = string.Empty;
            string errorMsg = string.Empty;
            // errorMsg keeps the last non-empty error. With three issues where only the second
            // fails with a REST error, two keys are collected and the commentFailed message is
            // shown.
            foreach (JiraIssue remoteIssue in listBoxIssues.SelectedItems)
            {
                // Only the last selected issue's upload receives releaseAttachment = true, so
                // earlier uploads still have the attachment objects available.
                if(counter == listBoxIssues.SelectedItems.Count)
                    releaseAttachment = true;

                addComment(remoteIssue.Key, imageMarkup, releaseAttachment, out error);
                if (!string.IsNullOrEmpty(error))
                    errorMsg = error;

                // A failed attachment upload still counts, as the comment itself was added.
                if (string.IsNullOrEmpty(error) || error.Equals(_resMan.GetString("addingAttachmentFailed")))
                    issuesWithAddedComment.Add(remoteIssue.Key);
                counter++;
            }

            // When the last error mentions BadRequest, the dialog stays open so the user can
            // change the input and try again. Otherwise it hides and closes.
            if (!errorMsg.Contains(HttpStatusCode.BadRequest.ToString()))
            {
                this.Visible = false;
                // A result box appears only when isDisplayConfirmationOnComment returns false and
                // at least one issue was updated. A single issue gets a browse link, and several
                // issues get a count such as (2/3).
                if (!_userProperties.isDisplayConfirmationOnComment(_index) && issuesWithAddedComment.Count > 0)
                {
                    O2JMessageBox msg;
                    if (issuesWithAddedComment.Count == 1)
                    {
                        if (String.IsNullOrEmpty(errorMsg))
                            msg = new O2JMessageBox(_resMan.GetString("commentSuccessfullyAdded"), _resMan.GetString("commentAdded"), _userProperties.getJiraUrl(_index) + "/browse/" + issuesWithAddedComment[0]);
                        else if (errorMsg.Equals(_resMan.GetString("addingAttachmentFailed")))
                            msg = new O2JMessageBox(_resMan.GetString("commentSuccessfullyAddedButAttachments"), _resMan.GetString("commentAdded"), _userProperties.getJiraUrl(_index) + "/browse/" + issuesWithAddedComment[0]);
                        else
                            msg = new O2JMessageBox(_resMan.GetString("commentFailed") + errorMsg, _resMan.GetString("error"));
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(errorMsg))
                            msg = new O2JMessageBox(_resMan.GetString("commentSuccessfullyAdded") + " " + String.Join(", ", issuesWithAddedComment) + " (" + issuesWithAddedComment.Count.ToString() + "/" + listBoxIssues.SelectedItems.Count.ToString() + ")", _resMan.GetString("commentAdded"));
                        else if (errorMsg.Equals(_resMan.GetString("addingAttachmentFailed")))
                            msg = new O2JMessageBox(_resMan.GetString("commentSuccessfullyAddedButAttachments") + " " + String.Join(", ", issuesWithAddedComment) + " (" + issuesWithAddedComment.Count.ToString() + "/" + listBoxIssues.SelectedItems.Count.ToString() + ")", _resMan.GetString("commentAdded"));
                        else
                            msg = new O2JMessageBox(_resMan.GetString("commentFailed") + errorMsg, _resMan.GetString("error"));

                    }
                    msg.Show();
                    msg.TopMost = true;
                }
                Close();
            }
        }

        /// <summary>
        /// Posts the description as a comment unless attachments-only is ticked, then uploads the
        /// checked attachments and optionally the mail itself. errorMessage is empty on success,
        /// holds the REST error text when the comment fails, and holds the addingAttachmentFailed
        /// string when an upload fails. Only O2JJiraRestException is caught around the comment
        /// call.
        /// </summary>
        private JiraComment addComment(string issueKey, string imageMarkup, bool releaseAttachmentObject, out string errorMessage)
        {
            JiraComment remoteComment = null;
            errorMessage = string.Empty;
            if (!checkBoxAttachmentsOnly.Checked)
            {
                string comment = textBoxDescription.Text;

                if (_userProperties.isLinkAttachmentInDescription(_index))
                    comment += imageMarkup;

                if (checkBoxAddMailAsAttachment.Checked)
                {
                    string fileName = O2JUtils.getFileNameOfMailAttachment(_mailItem, _index);
                    comment = comment.Replace("[^mail]", "[^" + fileName + "]");
                    comment = O2JUtils.addReferenceToMailAttachment(comment, checkedListBoxAttachments, fileName);
                }

                try
                {
                    remoteComment = _remoteJiraClient.AddComment(issueKey, comment);
                }
                catch (O2JJiraRestException ex)
                {
                    // Comments longer than 32767 characters get a separate message that includes
                    // the server's error text.
                    if(comment.Length > 32767)
                        MessageBox.Show(String.Format(_resMan.GetString("commentFailedTooLong"), ex.Message), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    errorMessage = ex.Message;
                }
            }

            // Attachments are uploaded only after a successful comment or in attachments-only
            // mode. Any upload exception turns into the addingAttachmentFailed string, which the
            // caller treats as a partial success.
            if (remoteComment != null || checkBoxAttachmentsOnly.Checked)
            {
                try
                {
                    O2JUtils.AddAttachmentsToIssue(issueKey, checkedListBoxAttachments, _attachmentDictionary, _attachmentSuffix, releaseAttachmentObject, _index);

                    if(checkBoxAddMailAsAttachment.Checked)
                        O2JUtils.AddMailAsAttachment(issueKey, _mailItem, _index);
                }
                catch (Exception)
                {
                    errorMessage = _resMan.GetString("addingAttachmentFailed");
                }
            }
            return remoteComment;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ticking the box prepends the current mail header. Unticking it first converts all line
        /// endings to \r\n and then removes the stored header. The conversion is needed because the
        /// rich text box holds lines ending in \n, and without it the stored header would not
        /// match.
        /// </summary>
        private void checkBoxAddHeaderInformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!_userProperties.isDoNotAddDescription(_index))
            {
                if (checkBoxAddHeaderInformation.Checked)
                {
                    _mailHeader = O2JUtils.getMailHeader(_mailItem);
                    textBoxDescription.Text = _mailHeader + textBoxDescription.Text;
                }
                else
                {
                    textBoxDescription.Text = textBoxDescription.Text.Replace("\r\n","\n").Replace("\n","\r\n").Replace(_mailHeader, string.Empty);
                }
            }
        }

        /// <summary>
        /// Unless the profile disables auto-search, a search runs 500 ms after typing at idle
        /// priority. The Enter key still searches immediately.
        /// </summary>
        private void textBoxSearchPattern_TextChanged(object sender, EventArgs e)
        {
            if(!_userProperties.isAutoSearchForIssuesForCommentsDisabled(_index))
                _debounceTimer.Debounce(500, parm => { searchForIssues(); }, null,  System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// The status list, the issue type list and the three field check boxes all share this
        /// handler. A change re-runs the search only when there is search text.
        /// </summary>
        private void listBoxStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            if(!textBoxSearchPattern.Text.Trim().Equals(""))
                searchForIssues();
        }

        /// <summary>
        /// The button is visible only when an issue is selected and there is something to send.
        /// That means either non-empty description text outside attachments-only mode, or, in
        /// attachments-only mode, a checked attachment or the mail-as-attachment option.
        /// </summary>
        private void setAddCommentButtonStatus()
        {
            if (listBoxIssues.SelectedItems.Count > 0 && ((!String.IsNullOrEmpty(textBoxDescription.Text) && !checkBoxAttachmentsOnly.Checked) || 
                (checkBoxAttachmentsOnly.Checked && (checkedListBoxAttachments.CheckedIndices.Count > 0 || checkBoxAddMailAsAttachment.Checked))))
                buttonAddComment.Visible = true;
            else
                buttonAddComment.Visible = false;

        }

        /// <summary>
        /// Selecting a real project fills the key box with its key and a dash, such as "ABC-". The
        /// key lookup scheduled by that text change then skips the bare prefix.
        /// </summary>
        private void comboBoxSelectProject_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!textBoxSearchPattern.Text.Trim().Equals(""))
                searchForIssues();

            if(comboBoxSelectProject.SelectedIndex != 0)
                textBoxIssueKey.Text = comboBoxSelectProject.SelectedValue?.ToString() + "-";
        }

        /// <summary>
        /// Skips empty text and the bare project prefix. Otherwise it splits the text on commas and
        /// looks up every key in one query.
        /// </summary>
        private void searchForIssueByKey()
        {
            string issueKey = textBoxIssueKey.Text.Trim();
            if (!string.IsNullOrEmpty(issueKey))
            {
                if (!textBoxIssueKey.Text.Equals(comboBoxSelectProject.SelectedValue?.ToString() + "-")) 
                {
                    var keyList = issueKey.Split(',').ToList();
                    GetIssueByKey(keyList, false);
                }
            }
        }
        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            setAddCommentButtonStatus();
        }

        /// <summary>
        /// Regenerates the whole description with the subject always included, so any manual edits
        /// are replaced.
        /// </summary>
        private void checkBoxAddHeaderInformationComment_CheckedChanged(object sender, EventArgs e)
        {
            if (!_userProperties.isDoNotAddDescription(_index))
                textBoxDescription.Text = O2JUtils.generateDescription(checkBoxAddHeaderInformation.Checked, _mailItem, _attachmentSuffix, true, _index);
        }

        /// <summary>
        /// A new cut/copy/paste context menu is built and attached on every right mouse-up in the
        /// description box.
        /// </summary>
        private void textBoxDescription_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu contextMenu = new ContextMenu();
                MenuItem cutItem = new MenuItem(_resMan.GetString("cut"));
                cutItem.Click += CutAction;
                contextMenu.MenuItems.Add(cutItem);

                MenuItem copyItem = new MenuItem(_resMan.GetString("copy"));
                copyItem.Click += CopyAction;
                contextMenu.MenuItems.Add(copyItem);

                MenuItem pasteItem = new MenuItem(_resMan.GetString("paste"));
                pasteItem.Click += PasteAction;
                contextMenu.MenuItems.Add(pasteItem);

                textBoxDescription.ContextMenu = contextMenu;
            }
        }

        private void CutAction(object sender, EventArgs e)
        {
            textBoxDescription.Cut();
        }

        private void CopyAction(object sender, EventArgs e)
        {
            textBoxDescription.Copy();
        }

        /// <summary>
        /// Appends only plain clipboard text, and always to the end of the description rather than
        /// at the caret.
        /// </summary>
        private void PasteAction(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                textBoxDescription.Text += Clipboard.GetText(TextDataFormat.Text);
            }
        }

        private void checkBoxAttachmentsOnly_CheckedChanged(object sender, EventArgs e)
        {
            setAddCommentButtonStatus();
        }

        private void checkedListBoxAttachments_SelectedIndexChanged(object sender, EventArgs e)
        {
            setAddCommentButtonStatus();
        }

		private void checkBoxAddMailAsAttachment_CheckedChanged(object sender, EventArgs e)
		{
			setAddCommentButtonStatus();
		}

        /// <summary>
        /// Checks or unchecks every attachment in the list to match the select-all box.
        /// </summary>
        private void checkBoxSelectAllAttachments_CheckedChanged(object sender, EventArgs e)
        {
            O2JUtils.checkAllItemOfCheckListBox(ref checkedListBoxAttachments, checkBoxSelectAllAttachments.Checked);
        }

        private void textBoxSearchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                searchForIssues();
            }
        }

        /// <summary>
        /// _index is updated first because every following call reads it. The project list, the
        /// form and the settings-driven options are then rebuilt for the new profile, and the old
        /// results are cleared.
        /// </summary>
        private void comboBoxSelectProfile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _index = comboBoxSelectProfile.SelectedIndex;
            textBoxSearchPattern.Text = string.Empty;
            textBoxIssueKey.Text = string.Empty;
            LoadAndPreselectProjects();
            PopulateForm();
            renderSearchResult(null);
        }

        /// <summary>
        /// Each hover handler casts sender to one control type, so it may only be attached to
        /// controls of that type or of a type derived from it.
        /// </summary>
        private void comboBox_MouseEnter(object sender, EventArgs e)
        {
            ((ComboBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_HIGHLIGHTED);
        }

        private void comboBox_MouseLeave(object sender, EventArgs e)
        {
            ((ComboBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_DEFAULT);
        }

        private void textBox_MouseEnter(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_HIGHLIGHTED);
        }

        private void textBox_MouseLeave(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_DEFAULT);
        }

        private void richTextBox_MouseEnter(object sender, EventArgs e)
        {
            ((RichTextBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_HIGHLIGHTED);
        }

        private void richTextBox_MouseLeave(object sender, EventArgs e)
        {
            ((RichTextBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_DEFAULT);
        }

        private void checkedListBox_MouseEnter(object sender, EventArgs e)
        {
            ((CheckedListBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_HIGHLIGHTED);
        }

        private void checkedListBox_MouseLeave(object sender, EventArgs e)
        {
            ((CheckedListBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_DEFAULT);
        }

        private void listBox_MouseEnter(object sender, EventArgs e)
        {
            ((ListBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_HIGHLIGHTED);
        }

        private void listBox_MouseLeave(object sender, EventArgs e)
        {
            ((ListBox)sender).BackColor = ColorTranslator.FromHtml(Constants.COLOR_FORM_CONTROL_DEFAULT);
        }

        /// <summary>
        /// Unlike the text search, the key lookup is always debounced, whatever the auto-search
        /// setting says.
        /// </summary>
        private void textBoxIssueKey_TextChanged(object sender, EventArgs e)
        {
            _debounceTimer.Debounce(500, parm => { searchForIssueByKey(); }, null,  System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Enter looks up the typed keys at once, without waiting for the debounce.
        /// </summary>
        private void textBoxIssueKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                searchForIssueByKey();
            }
        }
    }
}
