/*
 * Shows a Windows Forms dialog that turns one Outlook mail item into a Jira issue for one
 * configured server profile, picked by index into the shared settings. The constructor fills the
 * profile list, then loads projects from the server through the REST client, then prefills
 * subject, description, options and attachments from the mail and the profile's settings. Choosing
 * a project loads its issue types, and switching the profile repeats the project load and the form
 * fill for the new index. On create, the issue is either posted over REST and then given its
 * attachments, or handed with prepared fields to an embedded browser dialog. The mail COM object
 * is then released and the dialog closes.
 */
using Microsoft.Office.Interop.Outlook;
using NLog;
using outlook2jira.Exceptions;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using outlook2jira.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Exception = System.Exception;

namespace outlook2jira
{
    internal class CreateIssueDialog : Form
    {
        /// <summary>
        /// Outlook COM mail object that supplies subject, body, addresses, dates and attachments;
        /// it is released in buttonCreateIssue_Click, so nothing may touch it after that call.
        /// </summary>
        private readonly MailItem _mailItem;
        /// <summary>
        /// Shared by all instances; used for debug messages when opening the browser dialogs.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Settings object shared by all instances; every per-profile getter and setter below takes
        /// _index, and changes reach storage only through Save().
        /// </summary>
        private static O2JSettings _userProperties = O2JSettings.Settings;
        private readonly ResourceManager _resMan = new ResourceManager("outlook2jira.WinFormStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Read once in the constructor; it only gates the operating system debug line in
        /// openInternalBrowser.
        /// </summary>
        private bool _logging;
        /// <summary>
        /// Mail attachments keyed by int, built in PopulateForm and passed together with
        /// checkedListBoxAttachments to the O2JUtils helpers that add markup and upload files.
        /// </summary>
        private Dictionary<int, Attachment> _attachmentDictionary;
        /// <summary>
        /// Header text last prepended by checkBoxAddHeaderInformation_CheckedChanged, kept so that
        /// unchecking can strip that exact text from the description again.
        /// </summary>
        private string _mailHeader;
        /// <summary>
        /// Set when the sender's address mapped to a project; while true, the last used project and
        /// issue type are not restored. Reset to false on every profile switch.
        /// </summary>
        private bool _mappingFound;
        /// <summary>
        /// Index of the active server profile, both in the profile combo box and in every
        /// per-profile settings call.
        /// </summary>
        private int _index;
        /// <summary>
        /// Fixed once per PopulateForm so that the description markup and the uploaded attachment
        /// names carry the same suffix.
        /// </summary>
        private string _attachmentSuffix;
        /// <summary>
        /// Project and issue type data from one createmeta call; filled only on the cloud or
        /// pre-8.4.0 path and read from there by getIssueTypeForProject.
        /// </summary>
        private CreateIssueMetaData _metaDataCloudAndServer7;
        /// <summary>
        /// Client for the active profile, created anew on every project load so that it follows
        /// _index.
        /// </summary>
        private IJiraRemoteClient _remoteJiraClient;

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private Label labelProfile;
        private ComboBox comboBoxSelectProfile;
        private SplitContainer splitContainerProfile;
        private Label labelSelectProject;
        private Label labelSelectIssueType;
        private ComboBox comboBoxSelectIssueType;
        private CheckBox checkBoxAddHeaderInformation;
        private CheckBox checkBoxEmbeddedBrowser;
        private CheckBox checkBoxAssign;
        private Button buttonCancel;
        private Button buttonCreateIssue;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private CheckBox checkBoxAddMailAsAttachment;
        private CheckBox checkBoxSelectAllAttachments;
        private RichTextBox textBoxDescription;
        private Label labelAttachments;
        private CheckedListBox checkedListBoxAttachments;
        private Label labelSubject;
        private Label labelDescription;
        private TextBox textBoxSubject;
        private FlowLayoutPanel flowLayoutPanelOptions;
        private Label labelSeperatorLine;
        private ComboBoxAutoComplete comboBoxSelectProject;

        internal CreateIssueDialog(MailItem mail, int index)
        {
            // Fields are assigned before InitializeComponent because the calls below, and the
            // event handlers they trigger, read _index and _mailItem.
            _index = index;
            _mailItem = mail;
            _logging = _userProperties.isLogging();

            InitializeComponent();

            // Order matters: the profile list must exist before the project load, and PopulateForm
            // runs last so that its button visibility rule can override the one set while loading
            // projects.
            PopulateServer();
            LoadAndPreselectProjects();
            PopulateForm();

            // With fewer than two profiles the profile selector panel is collapsed, since there is
            // nothing to choose.
            if (_userProperties.Servers.Count < 2)
            {
                splitContainerProfile.Panel1Collapsed = true;
            }
        }

        /// <summary>
        /// Populate servers in dropdown field to allow selection
        /// </summary>
        private void PopulateServer()
        {
            this.comboBoxSelectProfile.DataSource = _userProperties.Servers.ToList();
            this.comboBoxSelectProfile.DisplayMember = "Display";
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so this does
            // not set off a second project load.
            this.comboBoxSelectProfile.SelectedIndex = _index;
        }

        /// <summary>
        /// Prefill some records
        /// </summary>
        private void PopulateForm()
        {
            // Setting Checked raises CheckedChanged only when the value changes; for the header
            // box, that handler stores _mailHeader and prepends it, and the description written
            // further down then replaces that text, while _mailHeader stays set for a later
            // uncheck.
            this.checkBoxAssign.Checked = _userProperties.isAssignToAuthor(_index);
            this.checkBoxAddHeaderInformation.Checked = _userProperties.isHeaderInformation(_index);
            this.checkBoxEmbeddedBrowser.Checked = _userProperties.isDisplayEmbeddedBrowser(_index);
            this.checkBoxAddMailAsAttachment.Checked = _userProperties.isAddMailAsAttachment(_index);

            // Without a prefilled summary the subject stays empty, so the create button is hidden
            // unless the embedded browser is used; this is the same rule
            // textBoxSubject_TextChanged applies later.
            if (!_userProperties.isDoNotAddSummary(_index))
            {
                this.textBoxSubject.Text = _mailItem.Subject;
            }
            else
            {
                if (!checkBoxEmbeddedBrowser.Checked)
                {
                    this.buttonCreateIssue.Visible = false;
                }
            }
            // The suffix is an underscore, the date as yyyyMMdd, an underscore and the time as
            // HHmm, or empty when the timestamp option is off.
            _attachmentSuffix = _userProperties.isAddTimestampToAttachmentFilename(_index) ? DateTime.Now.ToString("_yyyyMMdd_HHmm") : "";

            if (!_userProperties.isDoNotAddDescription(_index))
            {
                // The header flag comes from the checkbox that was set just above, so the
                // generated text matches the option shown.
                this.textBoxDescription.Text = O2JUtils.generateDescription(checkBoxAddHeaderInformation.Checked, _mailItem, _attachmentSuffix, false, _index);
            }

            Attachments mailAttachments = _mailItem.Attachments;
            _attachmentDictionary = O2JUtils.getFilledAttachmentDictionary(mailAttachments);

            // Cleared first because a profile switch runs PopulateForm again on the same dialog.
            checkedListBoxAttachments.Items.Clear();
            string item;
            foreach (KeyValuePair<int, Attachment> entry in _attachmentDictionary)
            {
                // Each list entry shows the file name with the shared suffix, and the same string
                // is handed to preselectAttachment to decide its initial check state.
                item = O2JUtils.getAttachmentNameWithSuffix(entry.Value.FileName, _attachmentSuffix);
                checkedListBoxAttachments.Items.Add(
                    item,
                    O2JUtils.preselectAttachment(
                        item,
                        _index
                    )
                );
            }

            // The caret is placed at the start of the description and focus goes to the create
            // button.
            textBoxDescription.SelectionStart = 0;
            ActiveControl = buttonCreateIssue;
        }

        private void LoadAndPreselectProjects()
        {
            // Stays empty when any step of the server call throws, so that case falls through to
            // the "no projects" branch after the error box has been shown.
            List<Project> projects = new List<Project>();
            try
            {
                this._remoteJiraClient = new JiraRestClient(_index);
                ServerInfo serverInfo = this._remoteJiraClient.GetServerInfo();

                // The stored version and deployment type are rewritten and saved only when the
                // server reports a version that differs from the stored one.
                if (!_userProperties.getJiraVersion(_index).Equals(serverInfo.Version))
                {
                    _userProperties.setJiraVersion(serverInfo.Version, _index);
                    // Any deployment type containing "cloud" in any letter case maps to the cloud
                    // constant, and everything else maps to server.
                    string deploymentType = serverInfo.DeploymentType.ToLower().Contains("cloud") ? Constants.DEPLOYMENT_TYPE_CLOUD : Constants.DEPLOYMENT_TYPE_SERVER;
                    _userProperties.setJiraDeploymentType(deploymentType, _index);
                    _userProperties.Save();
                }

                // Cloud servers and servers below 8.4.0 get projects and issue types together from
                // one createmeta call; newer servers list projects here and fetch issue types per
                // project later.
                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD) || O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "8.4.0"))
                {
                    // Must be assigned before DataSource is set below, because binding raises
                    // SelectedIndexChanged and getIssueTypeForProject then reads this field.
                    this._metaDataCloudAndServer7 = this._remoteJiraClient.GetProjectsAndIssueTypesByCreateMeta();
                    projects = this._metaDataCloudAndServer7.Projects;
                }
                else
                {
                    projects = this._remoteJiraClient.GetAllVisibleProjects().ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (projects.Count > 0)
            {
                //Binding is done below, due to the custom combo box functionality
                comboBoxSelectProject.DisplayMember = "Display";
                comboBoxSelectProject.ValueMember = "Id";
                // Binding selects the first project and so already loads its issue types; the
                // preselection below can change the selection again.
                comboBoxSelectProject.DataSource = projects;
                comboBoxSelectProject.PropertySelector = collection => collection.Cast<Project>().Select(p => p.Display);

                // On leaving the field, free text is resolved to the first matching project, or to
                // the first project if none matches, so SelectedValue is never left empty while
                // projects exist. Detached first, as a profile switch runs this again.
                comboBoxSelectProject.LostFocus -= ComboBoxSelectProjectOnLostFocus;
                comboBoxSelectProject.LostFocus += ComboBoxSelectProjectOnLostFocus;

                // A project id mapped from the sender's address takes precedence over the last
                // used project, and null means no mapping.
                string projectIdForMailSenderAddress = O2JUtils.preselectProject(
                    projects,
                    O2JUtils.GetSendersMailAddressFromMailitem(_mailItem),
                    _index
                );

                if (projectIdForMailSenderAddress != null)
                {
                    comboBoxSelectProject.SelectedValue = projectIdForMailSenderAddress;
                    _mappingFound = true;
                }

                string storedProjectId = _userProperties.getLastProjectId(_index);
                // The last used project is restored only when no sender mapping was found and that
                // id is still among the loaded projects.
                if (!_mappingFound && !string.IsNullOrEmpty(storedProjectId) && projects.Any(obj => obj.Id.Equals(storedProjectId)))
                {
                    comboBoxSelectProject.SelectedValue = storedProjectId;
                }

                // Visible here, but PopulateForm runs afterwards and may hide it again when the
                // subject is empty.
                this.buttonCreateIssue.Visible = true;
            }
            else
            {
                MessageBox.Show(_resMan.GetString("noProjectsFound"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.buttonCreateIssue.Visible = false;
                // Unbinding leaves SelectedValue null, which getIssueTypeForProject ignores.
                comboBoxSelectProject.DataSource = null;
                comboBoxSelectIssueType.DataSource = null;
            }
        }

        private void ComboBoxSelectProjectOnLostFocus(object sender, EventArgs e)
        {
            // selects the first element after lost focus
            if (sender is ComboBox comboBox)
            {
                // FindString is a case-insensitive prefix match on the displayed text; for
                // projects shown as "Alpha" and "Beta", typing "be" selects index 1, while "zz"
                // gives -1 and so selects index 0.
                comboBox.SelectedIndex = (comboBox.FindString(comboBox.Text) >= 0) ? comboBox.FindString(comboBox.Text) : 0;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBoxSelectProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the project Id set as ValueMember; it is null when nothing is
            // bound, and the cast then yields null.
            string projectId = (string)this.comboBoxSelectProject.SelectedValue;
            getIssueTypeForProject(projectId);
        }

        private void getIssueTypeForProject(string projectId)
        {
            if (!String.IsNullOrEmpty(projectId))
            {
                List<IssueType> issueTypes;
                // The same cloud or pre-8.4.0 test as in LoadAndPreselectProjects, so the issue
                // types come from whichever source the projects came from.
                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD) || O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "8.4.0"))
                {
                    Project project = this._metaDataCloudAndServer7.Projects.First(obj => obj.Id.Equals(projectId));
                    issueTypes = project.IssueTypes;
                }
                else
                {
                    // Newer servers are asked once per selected project.
                    issueTypes = this._remoteJiraClient.GetCreateMetaIssuetypes(projectId).Values;
                }

                if (issueTypes.Count > 0)
                {
                    //Binding is done below, due to the custom combo box functionality
                    this.comboBoxSelectIssueType.DisplayMember = "Name";
                    this.comboBoxSelectIssueType.ValueMember = "Id";
                    // Subtask types are left out of the choices.
                    this.comboBoxSelectIssueType.DataSource = issueTypes.Where(x => x.Subtask == false).ToList();

                    // With the default issue type option on, the configured default wins;
                    // otherwise the last used type is restored, but only when no sender mapping
                    // was found.
                    if (_userProperties.isUseDefaultIssueType(_index))
                    {
                        string defaultIssueType = _userProperties.getDefaultIssueType(_index);
                        if (!string.IsNullOrEmpty(defaultIssueType) && issueTypes.Exists(obj => obj.Id.Equals(defaultIssueType)))
                        {
                            this.comboBoxSelectIssueType.SelectedValue = defaultIssueType;
                            return;
                        }
                    }
                    else
                    {
                        string lastIssuetypeId = _userProperties.getLastIssuetypeId(_index);
                        if (!_mappingFound && !string.IsNullOrEmpty(lastIssuetypeId) && issueTypes.Any(obj => obj.Id.Equals(lastIssuetypeId)))
                        {
                            this.comboBoxSelectIssueType.SelectedValue = _userProperties.getLastIssuetypeId(_index);
                        }
                    }
                }
            }
        }

        private void buttonCreateIssue_Click(object sender, EventArgs e)
        {
            // With an invalid license the click ends here: nothing is saved and the dialog stays
            // open.
            LicenseManager lm = new LicenseManager(_index);
            if (!lm.IsLicenseValid())
            {
                return;
            }

            string projectId = (string)this.comboBoxSelectProject.SelectedValue;
            string issueTypeId = (string)this.comboBoxSelectIssueType.SelectedValue;

            // Project and issue type are saved before the creation attempt, so the choice is
            // remembered even when creation fails or goes to the browser.
            _userProperties.setLastProjectId(projectId, _index);
            _userProperties.setLastIssuetypeId(issueTypeId, _index);
            _userProperties.Save();

            // Prepared in both cases, since the browser dialogs take the same fields as the REST
            // call.
            IssueFields fields = prepareIssueFields(projectId, issueTypeId);

            JiraIssue jiraIssue = null;
            // Only a checked embedded browser box skips the REST call; a O2JJiraRestException
            // leaves jiraIssue null as well, so a failed REST create falls through to the browser
            // dialog with the same fields.
            if (!checkBoxEmbeddedBrowser.Checked)
            {
                try
                {
                    jiraIssue = this._remoteJiraClient.CreateIssue(projectId, issueTypeId, fields);
                }
                catch (O2JJiraRestException ex)
                {
                    MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Attachments are uploaded only after a REST create, because they need the new issue's
            // key.
            if (jiraIssue != null)
            {
                AddAttachmentsAfterIssueCreation(jiraIssue.Key);
            }
            else
            {
                openInternalBrowser(projectId, issueTypeId, fields);
            }

            // The mail is released before closing; after this point no code in the dialog may use
            // _mailItem.
            Marshal.ReleaseComObject(_mailItem);
            this.Close();
        }

        private void openIE11(string projectId, string issueTypeId, IssueFields fields)
        {
            // Shown modally with this form as owner; the using block disposes the browser dialog
            // once it has closed.
            using (CreateIssueBrowser dialog = new CreateIssueBrowser(_index, projectId, issueTypeId, fields, checkBoxAssign.Checked))
            {
                dialog.ShowDialog(this);
                dialog.BringToFront();
            }
        }

        private void openEdge(string projectId, string issueTypeId, IssueFields fields)
        {
            try
            {
                // Any exception from constructing or showing the dialog is logged and reported as
                // a missing runtime, and creation then ends without an issue.
                using (CreateIssueWebView dialog = new CreateIssueWebView(_index, projectId, issueTypeId, fields, checkBoxAssign.Checked))
                {
                    dialog.ShowDialog(this);
                    dialog.BringToFront();
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("CreateIssueDialog: Could not open Edge Legacy:" + ex.Message);
                MessageBox.Show(_resMan.GetString("edgeRuntimeMissing"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void openWebView2(string projectId, string issueTypeId, IssueFields fields)
        {
            try
            {
                // Same pattern as openEdge, with its own log text and its own runtime message.
                using (CreateIssueWebView2 dialog = new CreateIssueWebView2(_index, projectId, issueTypeId, fields, checkBoxAssign.Checked))
                {
                    dialog.ShowDialog(this);
                    dialog.BringToFront();
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("CreateIssueDialog: Could not open Edge WebView2:" + ex.Message);
                MessageBox.Show(_resMan.GetString("webView2RuntimeMissing"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void openInternalBrowser(string projectId, string issueTypeId, IssueFields fields)
        {
            if (_logging)
            {
                _logger.Debug("openInternalBrowser: Identifying Operating System (OSVersion.Version.Major)" + Environment.OSVersion.Version.Major);
            }

            // Precedence: an explicit Edge setting, then IE11, then WebView2, then WebView2
            // whenever its runtime is installed, and only then the automatic choice below.
            if (_userProperties.isRenderEdge())
            {
                openEdge(projectId, issueTypeId, fields);
            }
            else if (_userProperties.isRenderIE11())
            {
                openIE11(projectId, issueTypeId, fields);
            }
            else if (_userProperties.isRenderWebView2())
            {
                openWebView2(projectId, issueTypeId, fields);
            }
            else if (O2JUtils.IsWebView2RuntimeInstalled())
            {
                openWebView2(projectId, issueTypeId, fields);
            }
            else
            {
                // IE11 is chosen only for non-cloud profiles that are either a server below 7.1.14
                // or running on Windows with a major version below 10; for example a server
                // profile at 7.0.0 goes to IE11, while a cloud profile always goes to Edge.
                if (!_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD)
                    && ((_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_SERVER) && O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "7.1.14")) || Environment.OSVersion.Version.Major < 10))
                {
                    openIE11(projectId, issueTypeId, fields);
                }
                else
                {
                    openEdge(projectId, issueTypeId, fields);
                }
            }
        }

        private IssueFields prepareIssueFields(string projectId, string issueTypeId)
        {
            IssueFields fields = new IssueFields();

            // The summary is taken from the textbox as it stands, so an empty subject is sent
            // empty.
            fields.Summary = this.textBoxSubject.Text;

            if (_userProperties.isLinkAttachmentInDescription(_index))
            {
                // The helper receives the current description and the shared suffix, and its
                // returned markup is appended after the user's text.
                string attachmentMarkup = O2JUtils.addMarkupForAttachments(this.checkedListBoxAttachments, this._attachmentDictionary, this.textBoxDescription.Text, _attachmentSuffix, _index);
                fields.Description = this.textBoxDescription.Text + attachmentMarkup;
            }
            else
            {
                fields.Description = this.textBoxDescription.Text;
            }

            if (checkBoxAddMailAsAttachment.Checked)
            {
                string mailAttachmentFileName = O2JUtils.getFileNameOfMailAttachment(_mailItem, _index);
                //[^mail] is used as markup for the mail attachment and gets replaced by the file name
                fields.Description = fields.Description.Replace("[^mail]", "[^" + mailAttachmentFileName + "]");
                //In case the attachment was unchecked manually, remove this markup
                fields.Description = O2JUtils.addReferenceToMailAttachment(fields.Description, this.checkedListBoxAttachments, mailAttachmentFileName);
            }

            try
            {
                // Ids of the fields the server offers for this project and issue type; the
                // assignee and custom fields below are set only when their id appears here.
                List<string> allIssueTypeFieldsIds = new List<string>();

                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD) || O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "8.4.0"))
                {
                    // On the createmeta path the response is filtered to one project and one issue
                    // type, so the first entry at each level is the one requested.
                    allIssueTypeFieldsIds = this._remoteJiraClient.GetFieldsByCreateMeta(projectId, issueTypeId).Projects.First().IssueTypes.First().Fields.Keys.ToList();
                }
                else
                {
                    allIssueTypeFieldsIds = _remoteJiraClient.GetCreateMetaFields(projectId, issueTypeId).Values.Select(x => x.FieldId).ToList();
                }

                // Assignment to the current user needs both the checked box and an assignee field
                // on this issue type.
                if (checkBoxAssign.Checked && allIssueTypeFieldsIds.Contains("assignee"))
                {
                    this.prepareAssigneeField(fields);
                }

                // If any call in this block throws, the error is shown and the summary and
                // description are still returned, without the assignee or custom fields set after
                // that point.
                var customFields = new List<CustomField>();

                // Each configured custom field id gets one value: the sender address, the To and
                // CC addresses joined with ", ", and the received date in the format built by
                // getMailDateAsJiraCFDateFormat.
                this.prepareCustomField(allIssueTypeFieldsIds, customFields, _userProperties.getCopyMailAddressToCFSender(_index), O2JUtils.GetSendersMailAddressFromMailitem(_mailItem));
                var smtpAddressRecipients = O2JUtils.GetSMTPAddressForRecipients(_mailItem, OlMailRecipientType.olTo);
                string stringSeperatedsmtpAddressRecipients = string.Join(", ", smtpAddressRecipients.Select(kvp => kvp.Value));
                this.prepareCustomField(allIssueTypeFieldsIds, customFields, _userProperties.getCopyMailAddressToCFRecipient(_index), stringSeperatedsmtpAddressRecipients);
                var smtpAddressCCs = O2JUtils.GetSMTPAddressForRecipients(_mailItem, OlMailRecipientType.olCC);
                string stringSeperatedSmtpAddressCCs = string.Join(", ", smtpAddressCCs.Select(kvp => kvp.Value));
                this.prepareCustomField(allIssueTypeFieldsIds, customFields, _userProperties.getCopyMailAddressToCFCc(_index), stringSeperatedSmtpAddressCCs);
                this.prepareCustomField(allIssueTypeFieldsIds, customFields, _userProperties.getCopyDateToCFDate(_index), this.getMailDateAsJiraCFDateFormat());

                fields.CustomField = customFields;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return fields;
        }

        private void prepareAssigneeField(IssueFields fields)
        {
            // Cloud assigns by the account id of the current user, fetched from the server; server
            // profiles assign by the configured username.
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
            {
                string myselfAccountUID = this._remoteJiraClient.GetMyself().AccountId;
                fields.Assignee = new JiraUser(myselfAccountUID);
            }
            else
            {
                fields.Assignee = new JiraUser(_userProperties.getJiraUsername(_index));
            }
        }

        private string getMailDateAsJiraCFDateFormat()
        {
            // The zzz offset comes out with a colon, such as +01:00; removing the character three
            // places from the end turns it into +0100.
            string tempDate = _mailItem.ReceivedTime.ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffzzz");
            return tempDate.Remove(tempDate.Length - 3, 1);
        }

        private List<CustomField> prepareCustomField(List<string> allFieldsIds, List<CustomField> cfList, string customFieldId, string value)
        {
            // A custom field is added only when the configured id is non-empty, is not "0", and is
            // offered for this issue type; the same list is mutated and returned, and callers use
            // the mutation.
            if (!string.IsNullOrEmpty(customFieldId) && customFieldId != "0" && allFieldsIds.Contains(customFieldId))
            {
                cfList.Add(new CustomField(customFieldId, value));
            }

            return cfList;
        }

        public void AddAttachmentsAfterIssueCreation(string issueKey)
        {
            bool addAttachmentsSuccessful = false;
            // With an empty key nothing is uploaded and no message is shown.
            if (!string.IsNullOrEmpty(issueKey))
            {
                try
                {
                    // The checked entries of the attachment list are matched against the
                    // dictionary by the helper, and the suffix keeps uploaded names the same as
                    // those in the description markup.
                    addAttachmentsSuccessful = O2JUtils.AddAttachmentsToIssue(issueKey, this.checkedListBoxAttachments, this._attachmentDictionary, _attachmentSuffix, true, _index);

                    if (checkBoxAddMailAsAttachment.Checked)
                    {
                        O2JUtils.AddMailAsAttachment(issueKey, _mailItem, _index);
                    }
                }
                catch (Exception)
                {
                    addAttachmentsSuccessful = false;
                }

                displaySuccessfullyCreatedMessage(issueKey, addAttachmentsSuccessful);
            }
        }

        private void displaySuccessfullyCreatedMessage(string issueKey, bool isAddAttachmentsSuccessful)
        {
            // The popup appears only when this setting returns false.
            if (!_userProperties.isDisplayConfirmationOnCreate(_index))
            {
                O2JMessageBox popup;
                if (isAddAttachmentsSuccessful)
                {
                    // The link is the profile's Jira URL followed by /browse/ and the issue key.
                    popup = new O2JMessageBox(_resMan.GetString("issueSuccessfullyCreated"), _resMan.GetString("issueCreated"), _userProperties.getJiraUrl(_index) + "/browse/" + issueKey);
                }
                else
                {
                    popup = new O2JMessageBox(_resMan.GetString("issueSuccessfullyCreatedButAttachments"), _resMan.GetString("issueCreated"), _userProperties.getJiraUrl(_index) + "/browse/" + issueKey);
                }

                // TopMost and non-modal Show keep the popup visible after this dialog closes.
                popup.TopMost = true;
                popup.Show();
            }
        }

        private void checkBoxAddHeaderInformation_CheckedChanged(object sender, EventArgs e)
        {
            // When the description prefill is turned off, toggling the header leaves the text
            // alone.
            if (!_userProperties.isDoNotAddDescription(_index))
            {
                if (checkBoxAddHeaderInformation.Checked)
                {
                    _mailHeader = O2JUtils.getMailHeader(_mailItem);
                    // The header is prepended to whatever the user has typed, and the same text is
                    // kept in _mailHeader.
                    this.textBoxDescription.Text = _mailHeader + this.textBoxDescription.Text;
                }
                else
                {
                    // RichTextBox reports line breaks as "\n", so the text is first normalised to
                    // "\r\n" to match the stored header; for example "a\r\nb" becomes "a\nb" and
                    // then "a\r\nb" again before the header is removed.
                    this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\r\n", "\n").Replace("\n", "\r\n").Replace(_mailHeader, string.Empty);
                }
            }
        }

        private void textBoxDescription_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A new menu with cut, copy and paste is built on every right-button release and
                // assigned to the description box.
                ContextMenu cxtmnu = new ContextMenu();
                MenuItem mnuitem = new MenuItem(_resMan.GetString("cut"));
                mnuitem.Click += CutAction;
                cxtmnu.MenuItems.Add(mnuitem);
                mnuitem = new MenuItem(_resMan.GetString("copy"));
                mnuitem.Click += CopyAction;
                cxtmnu.MenuItems.Add(mnuitem);
                mnuitem = new MenuItem(_resMan.GetString("paste"));
                mnuitem.Click += PasteAction;
                cxtmnu.MenuItems.Add(mnuitem);

                textBoxDescription.ContextMenu = cxtmnu;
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

        private void PasteAction(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                // Only plain text is accepted, and it is appended to the end of the description.
                textBoxDescription.Text += Clipboard.GetText(TextDataFormat.Text);
            }
        }

        private void checkBoxSelectAllAttachments_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is applied to every item of the attachment list.
            O2JUtils.checkAllItemOfCheckListBox(ref this.checkedListBoxAttachments, this.checkBoxSelectAllAttachments.Checked);
        }

        private void comboBoxSelectProfile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Fires only on a user choice; the new index drives a fresh client, a new project load
            // and a new form fill, and clearing _mappingFound first lets the last used project and
            // issue type be restored for the new profile.
            this._index = comboBoxSelectProfile.SelectedIndex;
            _mappingFound = false;
            LoadAndPreselectProjects();
            PopulateForm();
        }

        #region Colors
        /// <summary>
        /// Each MouseEnter and MouseLeave pair in this region switches the control's background
        /// between the highlighted and default colors, and the casts require the handler to be
        /// attached to that control type only.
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
        #endregion

        /// <summary>
        /// Also wired to the embedded browser checkbox: the create button shows whenever a subject
        /// is present, and with an empty subject only when the embedded browser is checked, since
        /// the browser form can supply the summary.
        /// </summary>
        private void textBoxSubject_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxSubject.Text))
            {
                buttonCreateIssue.Visible = true;
            }
            else
            {
                if (!checkBoxEmbeddedBrowser.Checked)
                {
                    buttonCreateIssue.Visible = false;
                }
                else
                {
                    buttonCreateIssue.Visible = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container, which owns the tooltip, and then the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside the split container and applies layout and text from the
        /// form's resources; here the embedded browser checkbox is attached to
        /// textBoxSubject_TextChanged, and the designer sets the project combo box's
        /// PropertySelector to null, which LoadAndPreselectProjects replaces after binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateIssueDialog));
            this.splitContainerProfile = new SplitContainer();
            this.labelSeperatorLine = new Label();
            this.labelProfile = new Label();
            this.comboBoxSelectProfile = new ComboBox();
            this.comboBoxSelectProject = new ComboBoxAutoComplete();
            this.checkedListBoxAttachments = new CheckedListBox();
            this.checkBoxSelectAllAttachments = new CheckBox();
            this.flowLayoutPanelOptions = new FlowLayoutPanel();
            this.checkBoxAddHeaderInformation = new CheckBox();
            this.checkBoxAssign = new CheckBox();
            this.checkBoxEmbeddedBrowser = new CheckBox();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.checkBoxAddMailAsAttachment = new CheckBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonCancel = new Button();
            this.buttonCreateIssue = new Button();
            this.textBoxDescription = new RichTextBox();
            this.labelAttachments = new Label();
            this.labelSubject = new Label();
            this.labelDescription = new Label();
            this.textBoxSubject = new TextBox();
            this.labelSelectProject = new Label();
            this.labelSelectIssueType = new Label();
            this.comboBoxSelectIssueType = new ComboBox();
            this.toolTip1 = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProfile)).BeginInit();
            this.splitContainerProfile.Panel1.SuspendLayout();
            this.splitContainerProfile.Panel2.SuspendLayout();
            this.splitContainerProfile.SuspendLayout();
            this.flowLayoutPanelOptions.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerProfile
            // 
            resources.ApplyResources(this.splitContainerProfile, "splitContainerProfile");
            this.splitContainerProfile.BackColor = SystemColors.Window;
            this.splitContainerProfile.Name = "splitContainerProfile";
            // 
            // splitContainerProfile.Panel1
            // 
            resources.ApplyResources(this.splitContainerProfile.Panel1, "splitContainerProfile.Panel1");
            this.splitContainerProfile.Panel1.BackColor = SystemColors.Window;
            this.splitContainerProfile.Panel1.Controls.Add(this.labelSeperatorLine);
            this.splitContainerProfile.Panel1.Controls.Add(this.labelProfile);
            this.splitContainerProfile.Panel1.Controls.Add(this.comboBoxSelectProfile);
            this.toolTip1.SetToolTip(this.splitContainerProfile.Panel1, resources.GetString("splitContainerProfile.Panel1.ToolTip"));
            // 
            // splitContainerProfile.Panel2
            // 
            resources.ApplyResources(this.splitContainerProfile.Panel2, "splitContainerProfile.Panel2");
            this.splitContainerProfile.Panel2.BackColor = SystemColors.Window;
            this.splitContainerProfile.Panel2.Controls.Add(this.comboBoxSelectProject);
            this.splitContainerProfile.Panel2.Controls.Add(this.checkedListBoxAttachments);
            this.splitContainerProfile.Panel2.Controls.Add(this.checkBoxSelectAllAttachments);
            this.splitContainerProfile.Panel2.Controls.Add(this.flowLayoutPanelOptions);
            this.splitContainerProfile.Panel2.Controls.Add(this.flowLayoutPanel2);
            this.splitContainerProfile.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainerProfile.Panel2.Controls.Add(this.textBoxDescription);
            this.splitContainerProfile.Panel2.Controls.Add(this.labelAttachments);
            this.splitContainerProfile.Panel2.Controls.Add(this.labelSubject);
            this.splitContainerProfile.Panel2.Controls.Add(this.labelDescription);
            this.splitContainerProfile.Panel2.Controls.Add(this.textBoxSubject);
            this.splitContainerProfile.Panel2.Controls.Add(this.labelSelectProject);
            this.splitContainerProfile.Panel2.Controls.Add(this.labelSelectIssueType);
            this.splitContainerProfile.Panel2.Controls.Add(this.comboBoxSelectIssueType);
            this.toolTip1.SetToolTip(this.splitContainerProfile.Panel2, resources.GetString("splitContainerProfile.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainerProfile, resources.GetString("splitContainerProfile.ToolTip"));
            // 
            // labelSeperatorLine
            // 
            resources.ApplyResources(this.labelSeperatorLine, "labelSeperatorLine");
            this.labelSeperatorLine.BorderStyle = BorderStyle.Fixed3D;
            this.labelSeperatorLine.Name = "labelSeperatorLine";
            this.toolTip1.SetToolTip(this.labelSeperatorLine, resources.GetString("labelSeperatorLine.ToolTip"));
            // 
            // labelProfile
            // 
            resources.ApplyResources(this.labelProfile, "labelProfile");
            this.labelProfile.FlatStyle = FlatStyle.Popup;
            this.labelProfile.Name = "labelProfile";
            this.toolTip1.SetToolTip(this.labelProfile, resources.GetString("labelProfile.ToolTip"));
            // 
            // comboBoxSelectProfile
            // 
            resources.ApplyResources(this.comboBoxSelectProfile, "comboBoxSelectProfile");
            this.comboBoxSelectProfile.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSelectProfile.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSelectProfile.BackColor = Color.FromArgb(223, 225, 230);
            this.comboBoxSelectProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSelectProfile.FormattingEnabled = true;
            this.comboBoxSelectProfile.Name = "comboBoxSelectProfile";
            this.toolTip1.SetToolTip(this.comboBoxSelectProfile, resources.GetString("comboBoxSelectProfile.ToolTip"));
            this.comboBoxSelectProfile.SelectionChangeCommitted += new EventHandler(this.comboBoxSelectProfile_SelectionChangeCommitted);
            this.comboBoxSelectProfile.MouseEnter += new EventHandler(this.comboBox_MouseEnter);
            this.comboBoxSelectProfile.MouseLeave += new EventHandler(this.comboBox_MouseLeave);
            // 
            // comboBoxSelectProject
            // 
            resources.ApplyResources(this.comboBoxSelectProject, "comboBoxSelectProject");
            this.comboBoxSelectProject.BackColor = Color.FromArgb(235, 236, 240);
            this.comboBoxSelectProject.FilterRule = null;
            this.comboBoxSelectProject.FormattingEnabled = true;
            this.comboBoxSelectProject.Name = "comboBoxSelectProject";
            this.comboBoxSelectProject.PropertySelector = null;
            this.comboBoxSelectProject.SuggestBoxHeight = 150;
            this.comboBoxSelectProject.SuggestListOrderRule = null;
            this.toolTip1.SetToolTip(this.comboBoxSelectProject, resources.GetString("comboBoxSelectProject.ToolTip"));
            this.comboBoxSelectProject.SelectedIndexChanged += new EventHandler(this.comboBoxSelectProject_SelectedIndexChanged);
            this.comboBoxSelectProject.MouseEnter += new EventHandler(this.comboBox_MouseEnter);
            this.comboBoxSelectProject.MouseLeave += new EventHandler(this.comboBox_MouseLeave);
            // 
            // checkedListBoxAttachments
            // 
            resources.ApplyResources(this.checkedListBoxAttachments, "checkedListBoxAttachments");
            this.checkedListBoxAttachments.BackColor = Color.FromArgb(235, 236, 240);
            this.checkedListBoxAttachments.BorderStyle = BorderStyle.FixedSingle;
            this.checkedListBoxAttachments.CheckOnClick = true;
            this.checkedListBoxAttachments.FormattingEnabled = true;
            this.checkedListBoxAttachments.Name = "checkedListBoxAttachments";
            this.toolTip1.SetToolTip(this.checkedListBoxAttachments, resources.GetString("checkedListBoxAttachments.ToolTip"));
            this.checkedListBoxAttachments.MouseEnter += new EventHandler(this.checkedListBox_MouseEnter);
            this.checkedListBoxAttachments.MouseLeave += new EventHandler(this.checkedListBox_MouseLeave);
            // 
            // checkBoxSelectAllAttachments
            // 
            resources.ApplyResources(this.checkBoxSelectAllAttachments, "checkBoxSelectAllAttachments");
            this.checkBoxSelectAllAttachments.Name = "checkBoxSelectAllAttachments";
            this.toolTip1.SetToolTip(this.checkBoxSelectAllAttachments, resources.GetString("checkBoxSelectAllAttachments.ToolTip"));
            this.checkBoxSelectAllAttachments.UseVisualStyleBackColor = true;
            this.checkBoxSelectAllAttachments.CheckedChanged += new EventHandler(this.checkBoxSelectAllAttachments_CheckedChanged);
            // 
            // flowLayoutPanelOptions
            // 
            resources.ApplyResources(this.flowLayoutPanelOptions, "flowLayoutPanelOptions");
            this.flowLayoutPanelOptions.Controls.Add(this.checkBoxAddHeaderInformation);
            this.flowLayoutPanelOptions.Controls.Add(this.checkBoxAssign);
            this.flowLayoutPanelOptions.Controls.Add(this.checkBoxEmbeddedBrowser);
            this.flowLayoutPanelOptions.Name = "flowLayoutPanelOptions";
            this.toolTip1.SetToolTip(this.flowLayoutPanelOptions, resources.GetString("flowLayoutPanelOptions.ToolTip"));
            // 
            // checkBoxAddHeaderInformation
            // 
            resources.ApplyResources(this.checkBoxAddHeaderInformation, "checkBoxAddHeaderInformation");
            this.checkBoxAddHeaderInformation.Name = "checkBoxAddHeaderInformation";
            this.toolTip1.SetToolTip(this.checkBoxAddHeaderInformation, resources.GetString("checkBoxAddHeaderInformation.ToolTip"));
            this.checkBoxAddHeaderInformation.UseVisualStyleBackColor = true;
            this.checkBoxAddHeaderInformation.CheckedChanged += new EventHandler(this.checkBoxAddHeaderInformation_CheckedChanged);
            // 
            // checkBoxAssign
            // 
            resources.ApplyResources(this.checkBoxAssign, "checkBoxAssign");
            this.checkBoxAssign.Name = "checkBoxAssign";
            this.toolTip1.SetToolTip(this.checkBoxAssign, resources.GetString("checkBoxAssign.ToolTip"));
            this.checkBoxAssign.UseVisualStyleBackColor = true;
            // 
            // checkBoxEmbeddedBrowser
            // 
            resources.ApplyResources(this.checkBoxEmbeddedBrowser, "checkBoxEmbeddedBrowser");
            this.checkBoxEmbeddedBrowser.Name = "checkBoxEmbeddedBrowser";
            this.toolTip1.SetToolTip(this.checkBoxEmbeddedBrowser, resources.GetString("checkBoxEmbeddedBrowser.ToolTip"));
            this.checkBoxEmbeddedBrowser.UseVisualStyleBackColor = true;
            this.checkBoxEmbeddedBrowser.CheckedChanged += new EventHandler(this.textBoxSubject_TextChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.checkBoxAddMailAsAttachment);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.toolTip1.SetToolTip(this.flowLayoutPanel2, resources.GetString("flowLayoutPanel2.ToolTip"));
            // 
            // checkBoxAddMailAsAttachment
            // 
            resources.ApplyResources(this.checkBoxAddMailAsAttachment, "checkBoxAddMailAsAttachment");
            this.checkBoxAddMailAsAttachment.Name = "checkBoxAddMailAsAttachment";
            this.toolTip1.SetToolTip(this.checkBoxAddMailAsAttachment, resources.GetString("checkBoxAddMailAsAttachment.ToolTip"));
            this.checkBoxAddMailAsAttachment.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel1.Controls.Add(this.buttonCreateIssue);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.toolTip1.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.ForeColor = SystemColors.HotTrack;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonCreateIssue
            // 
            resources.ApplyResources(this.buttonCreateIssue, "buttonCreateIssue");
            this.buttonCreateIssue.BackColor = SystemColors.HotTrack;
            this.buttonCreateIssue.FlatAppearance.BorderSize = 0;
            this.buttonCreateIssue.ForeColor = SystemColors.Window;
            this.buttonCreateIssue.Name = "buttonCreateIssue";
            this.toolTip1.SetToolTip(this.buttonCreateIssue, resources.GetString("buttonCreateIssue.ToolTip"));
            this.buttonCreateIssue.UseVisualStyleBackColor = false;
            this.buttonCreateIssue.Click += new EventHandler(this.buttonCreateIssue_Click);
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.BackColor = Color.FromArgb(235, 236, 240);
            this.textBoxDescription.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxDescription.Name = "textBoxDescription";
            this.toolTip1.SetToolTip(this.textBoxDescription, resources.GetString("textBoxDescription.ToolTip"));
            this.textBoxDescription.MouseEnter += new EventHandler(this.richTextBox_MouseEnter);
            this.textBoxDescription.MouseLeave += new EventHandler(this.richTextBox_MouseLeave);
            this.textBoxDescription.MouseUp += new MouseEventHandler(this.textBoxDescription_MouseUp);
            // 
            // labelAttachments
            // 
            resources.ApplyResources(this.labelAttachments, "labelAttachments");
            this.labelAttachments.FlatStyle = FlatStyle.Popup;
            this.labelAttachments.Name = "labelAttachments";
            this.toolTip1.SetToolTip(this.labelAttachments, resources.GetString("labelAttachments.ToolTip"));
            // 
            // labelSubject
            // 
            resources.ApplyResources(this.labelSubject, "labelSubject");
            this.labelSubject.FlatStyle = FlatStyle.Popup;
            this.labelSubject.Name = "labelSubject";
            this.toolTip1.SetToolTip(this.labelSubject, resources.GetString("labelSubject.ToolTip"));
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.FlatStyle = FlatStyle.Popup;
            this.labelDescription.Name = "labelDescription";
            this.toolTip1.SetToolTip(this.labelDescription, resources.GetString("labelDescription.ToolTip"));
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.BackColor = Color.FromArgb(235, 236, 240);
            this.textBoxSubject.Name = "textBoxSubject";
            this.toolTip1.SetToolTip(this.textBoxSubject, resources.GetString("textBoxSubject.ToolTip"));
            this.textBoxSubject.TextChanged += new EventHandler(this.textBoxSubject_TextChanged);
            this.textBoxSubject.MouseEnter += new EventHandler(this.textBox_MouseEnter);
            this.textBoxSubject.MouseLeave += new EventHandler(this.textBox_MouseLeave);
            // 
            // labelSelectProject
            // 
            resources.ApplyResources(this.labelSelectProject, "labelSelectProject");
            this.labelSelectProject.FlatStyle = FlatStyle.Popup;
            this.labelSelectProject.Name = "labelSelectProject";
            this.toolTip1.SetToolTip(this.labelSelectProject, resources.GetString("labelSelectProject.ToolTip"));
            // 
            // labelSelectIssueType
            // 
            resources.ApplyResources(this.labelSelectIssueType, "labelSelectIssueType");
            this.labelSelectIssueType.FlatStyle = FlatStyle.Popup;
            this.labelSelectIssueType.Name = "labelSelectIssueType";
            this.toolTip1.SetToolTip(this.labelSelectIssueType, resources.GetString("labelSelectIssueType.ToolTip"));
            // 
            // comboBoxSelectIssueType
            // 
            resources.ApplyResources(this.comboBoxSelectIssueType, "comboBoxSelectIssueType");
            this.comboBoxSelectIssueType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBoxSelectIssueType.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBoxSelectIssueType.BackColor = Color.FromArgb(235, 236, 240);
            this.comboBoxSelectIssueType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSelectIssueType.FormattingEnabled = true;
            this.comboBoxSelectIssueType.Name = "comboBoxSelectIssueType";
            this.toolTip1.SetToolTip(this.comboBoxSelectIssueType, resources.GetString("comboBoxSelectIssueType.ToolTip"));
            this.comboBoxSelectIssueType.MouseEnter += new EventHandler(this.comboBox_MouseEnter);
            this.comboBoxSelectIssueType.MouseLeave += new EventHandler(this.comboBox_MouseLeave);
            // 
            // CreateIssueDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.splitContainerProfile);
            this.Name = "CreateIssueDialog";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.splitContainerProfile.Panel1.ResumeLayout(false);
            this.splitContainerProfile.Panel1.PerformLayout();
            this.splitContainerProfile.Panel2.ResumeLayout(false);
            this.splitContainerProfile.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProfile)).EndInit();
            this.splitContainerProfile.ResumeLayout(false);
            this.flowLayoutPanelOptions.ResumeLayout(false);
            this.flowLayoutPanelOptions.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
