/*
 * Shows the advanced-settings dialog for one stored connection, chosen by an index: it loads that
 * connection's options from the shared settings object, lets the user edit them across tabbed
 * pages and writes them back on Save. The constructor builds the controls, then checks the
 * connection with a server call, fills the controls from settings, fetches issue types and custom
 * fields for the drop-downs, and finally sets which dependent controls are enabled. Every input
 * change goes to one handler that enables Save, and loading turns Save off again. A grid of
 * project-key/pattern rows can be reordered by drag and drop, and Save stores only rows where both
 * values are filled.
 */
using AddinExpress.MSO;
using NLog;
using outlook2jira.Exceptions;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using outlook2jira.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace outlook2jira
{
    /// <summary>
    /// Modal settings form; every read and write goes through the shared settings object, keyed by
    /// the connection index given to the constructor.
    /// </summary>
    public class ConfigAdvanced : Form
    {
        /// <summary>
        /// Static, so all instances of this form read and write the same settings object; values
        /// change there only through the setters in buttonSave_Click.
        /// </summary>
        private static O2JSettings _userProperties = O2JSettings.Settings;
        /// <summary>
        /// Settings slot for this dialog; passed to every settings getter and setter and to the
        /// REST client. The constructor always replaces the -1 default.
        /// </summary>
        private readonly int _index = -1;
        /// <summary>
        /// Not called here; it is handed on to the login dialog opened when the connection check
        /// fails.
        /// </summary>
        private readonly Action _updateDatagridView;

        /// <summary>
        /// Created in checkForProperConnectionSettings and reused by loadIssueTypes and
        /// loadCustomFields, so the check must run before those two.
        /// </summary>
        private IJiraRemoteClient _remoteJiraClient;
        /// <summary>
        /// Source of the localized message-box texts and grid headers.
        /// </summary>
        private ResourceManager _resMan = new ResourceManager("outlook2jira.WinFormStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Rows bound to the project-mapping grid. The drag-and-drop and delete handlers edit this
        /// list directly, and Save stores only its complete rows.
        /// </summary>
        private BindingList<RegExProjectMapping> _regExMappings;
        /// <summary>
        /// Drag threshold around the mouse-down point; Rectangle.Empty means no row was hit, and
        /// MouseMove then starts no drag.
        /// </summary>
        private Rectangle _dragBoxFromMouseDown;
        /// <summary>
        /// Row hit at mouse-down; -1 when the press was outside any row. It is also the source
        /// index in the drop handler.
        /// </summary>
        private int _rowIndexFromMouseDown;
        /// <summary>
        /// Row under the cursor at drop time; -1 when the drop lands outside any row.
        /// </summary>
        private int _rowIndexOfItemUnderMouseToDrop;
        /// <summary>
        /// Profile text selected last in the profile list; used to spot a second click on the same
        /// entry so that it can be unselected.
        /// </summary>
        private string _selectedJemhProfileName;

        private IContainer components;
        private CheckBox checkBoxAssign;
        private Button buttonSave;
        private Button buttonCancel;
        private GroupBox groupBoxMisc;
        private CheckBox checkBoxDisplayConfirmationComment;
        private CheckBox checkBoxEmbeddedBrowser;
        private GroupBox groupBoxCommentMisc;
        private CheckBox checkBoxDefaultIssueType;
        private ComboBox comboBoxAllIssueTypes;
        private TabControl tabControlAdvancedConfig;
        private TabPage createIssueTab;
        private TabPage addCommentTab;
        private TabPage commonTab;
        private Label labelProjectMappingDescription;
        private CheckBox checkBoxDisplayConfirmation;
        private GroupBox groupBox1;
        private GroupBox groupBoxCommonMisc;
        private CheckBox checkBoxHeaderInformation;
        private GroupBox groupBoxCommentPreselectIssue;
        private TextBox textBoxCommentCustomPattern;
        private RadioButton radioButtonCommentCustomPattern;
        private RadioButton radioButtonCommentDefaultIssueKey;
        private Button buttonTestRegex;
        private TextBox textBoxTestRegex;
        private Label labelExampleString;
        private Label labelProjectKeyPattern;
        private TabPage projectMappingTab;
        private GroupBox groupBoxAttachments;
        private TabPage jemhTab;
        private Label labelJEMHInfoProfiles;
        private CheckBox checkBoxAcivateJEMH;
        private Label labelJEMHInfoGeneral;
        private ListBox listBoxJEMHProfiles;
        private PictureBox pictureBox1;
        private CheckBox checkBoxDoNotAddDescription;
        private CheckBox checkBoxDisableWikify;
        private TabPage attachmentsTab;
        private GroupBox groupBoxEmailAsAttachment;
        private ComboBox comboBoxMailAsAttachmentFileName;
        private Label labelNamingConvention;
        private ComboBox comboBoxMailAsAttachmentMailFormat;
        private Label labelDefaultMailAttachmentFormat;
        private CheckBox checkBoxAddMailAsAttachment;
        private GroupBox groupBoxAttachmentsMisc;
        private CheckBox checkBoxPreselectAttachments;
        private CheckBox checkBoxAddTimestampToAttachment;
        private CheckBox checkBoxThumbnailImages;
        private Label labelCFMapCC;
        private Label labelCFMapRecipient;
        private Label labelCFMapSender;
        private ComboBox comboBoxCFMapCC;
        private ComboBox comboBoxCFMapRecipient;
        private ComboBox comboBoxCFMapSender;
        private Label labelJemhNotForCloud;
        private ComboBox comboBoxCFMapDateTime;
        private Label labelCFMapDate;
        private CheckBox checkBoxDisableAutoSearch;
        private DataGridView dgvProjectMapping;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label labelHintDefaultIssueType;
        private CheckBox checkBoxLinkAttachmentInDescription;
        private CheckBox checkBoxDoNotAddSummary;
        private CheckBox checkBoxAddSubjectToComment;
        private CheckBox checkBoxPreselectAttachmentsAllOther;
        private CheckBox checkBoxPreselectAttachmentsImages;

        /// <summary>
        /// The order matters: controls must exist before anything touches them, the client must
        /// exist before issue types and fields are fetched, and the enable rules run last so they
        /// see the loaded values.
        /// </summary>
        public ConfigAdvanced(int index, Action updateDatagridView)
        {
            _index = index;
            _updateDatagridView = updateDatagridView;
            InitializeComponent();
            checkForProperConnectionSettings();
            loadSettings();
            loadIssueTypes();
            loadCustomFields();
            enableDisableRelatedControls();
        }

        /// <summary>
        /// Builds the REST client and proves the stored credentials by requesting server info; a
        /// cloud deployment authenticates with the API token, any other type with the password. Any
        /// exception counts as incomplete settings.
        /// </summary>
        private void checkForProperConnectionSettings()
        {
            try
            {
                _remoteJiraClient = new JiraRestClient(_index);
                string passwordToUse;

                // If the stored deployment type is null, Equals throws here, and that takes the
                // same failure path as a failed server call.
                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
                {
                    passwordToUse = _userProperties.getJiraApiToken(_index);
                }
                else
                {
                    passwordToUse = _userProperties.getJiraPassword(_index);
                }
                // Only the exception matters; the returned server info is not used.
                _remoteJiraClient.GetServerInfo(_userProperties.getJiraUsername(_index), passwordToUse, _userProperties.getJiraUrl(_index));
            }
            catch (Exception)
            {
                // On failure this form is closed, the login dialog for the same index is shown
                // modally, and this form is disposed after that dialog returns.
                MessageBox.Show(_resMan.GetString("connectionSettingsIncomplete"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();

                ConfigLogin loginForm = new ConfigLogin(_index, _updateDatagridView);
                loginForm.ShowDialog();

                Dispose();
            }
        }

        /// <summary>
        /// Copies every stored option into its control. Setting Checked fires the wired
        /// CheckedChanged handlers, so dependent controls toggle and Save gets enabled while
        /// loading.
        /// </summary>
        private void loadSettings()
        {
            checkBoxHeaderInformation.Checked = _userProperties.isHeaderInformation(_index);
            checkBoxDisplayConfirmation.Checked = _userProperties.isDisplayConfirmationOnCreate(_index);
            checkBoxDisplayConfirmationComment.Checked = _userProperties.isDisplayConfirmationOnComment(_index);
            checkBoxEmbeddedBrowser.Checked = _userProperties.isDisplayEmbeddedBrowser(_index);
            checkBoxAssign.Checked = _userProperties.isAssignToAuthor(_index);
            checkBoxDefaultIssueType.Checked = _userProperties.isUseDefaultIssueType(_index);
            radioButtonCommentDefaultIssueKey.Checked = _userProperties.isUseDefaultIssueKeyPattern(_index);
            radioButtonCommentCustomPattern.Checked = _userProperties.isUseCustomIssueKeyPattern(_index);
            textBoxCommentCustomPattern.Text = _userProperties.getCustomIssueKeyPattern(_index);
            checkBoxThumbnailImages.Checked = _userProperties.isUseThumbnailAttribute(_index);
            checkBoxAddTimestampToAttachment.Checked = _userProperties.isAddTimestampToAttachmentFilename(_index);
            checkBoxPreselectAttachments.Checked = _userProperties.isPreselectAttachments(_index);
            checkBoxPreselectAttachmentsImages.Checked = _userProperties.isPreselectAttachmentsImages(_index);
            checkBoxPreselectAttachmentsAllOther.Checked = _userProperties.isPreselectAttachmentsAllOther(_index);
            checkBoxAcivateJEMH.Checked = _userProperties.isJEMHActivated(_index);
            checkBoxAddMailAsAttachment.Checked = _userProperties.isAddMailAsAttachment(_index);
            checkBoxDoNotAddDescription.Checked = _userProperties.isDoNotAddDescription(_index);
            checkBoxDoNotAddSummary.Checked = _userProperties.isDoNotAddSummary(_index);
            checkBoxLinkAttachmentInDescription.Checked = _userProperties.isLinkAttachmentInDescription(_index);
            checkBoxDisableWikify.Checked = _userProperties.isWikifyDisabled(_index);
            checkBoxDisableAutoSearch.Checked = _userProperties.isAutoSearchForIssuesForCommentsDisabled(_index);
            checkBoxAddSubjectToComment.Checked = _userProperties.isAddSubjectToComment(_index);

            //Mailattachment Format
            if (string.IsNullOrEmpty(_userProperties.getAddMailAsAttachmentMailFormat(_index)))
            {
                // An empty stored format falls back to the first list entry, so the drop-down
                // never starts blank.
                comboBoxMailAsAttachmentMailFormat.SelectedIndex = 0;
            }
            else
            {
                // The stored string selects the list entry whose text matches it.
                comboBoxMailAsAttachmentMailFormat.Text = _userProperties.getAddMailAsAttachmentMailFormat(_index);
            }

            //Mailattachment FileName
            if (string.IsNullOrEmpty(_userProperties.getAddMailAsAttachmentFileName(_index)))
            {
                // Same fallback as the mail format: no stored name means the first entry.
                comboBoxMailAsAttachmentFileName.SelectedIndex = 0;
            }
            else
            {
                comboBoxMailAsAttachmentFileName.Text = _userProperties.getAddMailAsAttachmentFileName(_index);
            }

            // Wraps a List copy of the stored mappings so that the grid can add, edit and reorder
            // rows.
            _regExMappings = new BindingList<RegExProjectMapping>(_userProperties.getProjectMapping(_index).ToList());
            dgvProjectMapping.DataSource = _regExMappings;
            // Sets the localized column headers now that the binding has generated the columns.
            SetDataSourceProjectMappingDgv();
            _regExMappings.AddingNew += (s, a) =>
            {
                // Each row the grid adds receives a snapshot of the rows that exist at that moment
                // as its Parent.
                a.NewObject = new RegExProjectMapping { Parent = _regExMappings.ToList() };
            };
            // Loading above fired change handlers that enabled Save; this resets it, so only later
            // user edits enable it.
            buttonSave.Enabled = false;
        }

        /// <summary>
        /// Handlers fire only when a value changes, so controls whose loaded value matches the
        /// designer default never went through them; this method applies the disabled states
        /// directly.
        /// </summary>
        private void enableDisableRelatedControls()
        {
            // JIRA DEPLOYMENT TYPE:
            // do not activate JEMH if it is a cloud instance
            if (!string.IsNullOrEmpty(_userProperties.getJiraDeploymentType(_index)) && _userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
            {
                // If the box was checked, unchecking it here runs its handler, which disables the
                // profile list.
                checkBoxAcivateJEMH.Checked = false;
                checkBoxAcivateJEMH.Enabled = false;
            }
            else
            {
                // The warning label stays visible only for cloud deployments.
                labelJemhNotForCloud.Visible = false;
            }

            if (!checkBoxDefaultIssueType.Checked)
            {
                // The issue-type drop-down can be used only when a default issue type is turned
                // on.
                comboBoxAllIssueTypes.Enabled = false;
            }

            // The pattern box, the test box and the test button are enabled only while the
            // custom-pattern option is selected.
            if (!radioButtonCommentCustomPattern.Checked)
            {
                textBoxCommentCustomPattern.Enabled = false;
                textBoxTestRegex.Enabled = false;
                buttonTestRegex.Enabled = false;
                labelProjectKeyPattern.Enabled = false;
                labelExampleString.Enabled = false;
            }

            if (!checkBoxPreselectAttachments.Checked)
            {
                // The image and other-file options depend on the main preselect box.
                checkBoxPreselectAttachmentsImages.Enabled = false;
                checkBoxPreselectAttachmentsAllOther.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the grid to the mapping list and localizes the headers. Rebinding regenerates the
        /// columns, so the drop handler calls this again after resetting DataSource.
        /// </summary>
        private void SetDataSourceProjectMappingDgv()
        {
            dgvProjectMapping.DataSource = _regExMappings;
            // The headers are set only when at least two columns were generated: column 0 holds
            // the project key, and column 1 holds the pattern and fills the remaining width.
            if (dgvProjectMapping.Columns.Count > 1)
            {
                dgvProjectMapping.Columns[0].HeaderText = _resMan.GetString("projectMapping_jiraProjectKey");
                dgvProjectMapping.Columns[1].HeaderText = _resMan.GetString("projectMapping_mailAddresspattern");
                dgvProjectMapping.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Writes every control back to the settings for this index, then saves and closes. With
        /// the custom pattern selected, an invalid pattern returns before any setter runs, so
        /// nothing is written and the form stays open.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (radioButtonCommentCustomPattern.Checked && !O2JUtils.isIssueKeyPatternValid(textBoxCommentCustomPattern.Text))
            {
                return;
            }
            else
            {
                _userProperties.setHeaderInformation(checkBoxHeaderInformation.Checked, _index);
                _userProperties.setDisplayConfirmationOnCreate(checkBoxDisplayConfirmation.Checked, _index);
                _userProperties.setDisplayConfirmationOnComment(checkBoxDisplayConfirmationComment.Checked, _index);
                _userProperties.setDisplayEmbeddedBrowser(checkBoxEmbeddedBrowser.Checked, _index);
                _userProperties.setAssignToAuthor(checkBoxAssign.Checked, _index);
                _userProperties.setUseDefaultIssueType(checkBoxDefaultIssueType.Checked, _index);
                // SelectedValue is the issue type Id; with the placeholder selected, "0" is
                // stored.
                _userProperties.setDefaultIssueType(comboBoxAllIssueTypes.SelectedValue.ToString(), _index);
                _userProperties.setUseDefaultIssueKeyPattern(radioButtonCommentDefaultIssueKey.Checked, _index);
                _userProperties.setUseCustomIssueKeyPattern(radioButtonCommentCustomPattern.Checked, _index);
                _userProperties.setCustomIssueKeyPattern(textBoxCommentCustomPattern.Text, _index);
                _userProperties.setUseThumbnailAttribute(checkBoxThumbnailImages.Checked, _index);
                _userProperties.setAddTimestampToAttachmentFilename(checkBoxAddTimestampToAttachment.Checked, _index);
                _userProperties.setPreselectAttachments(checkBoxPreselectAttachments.Checked, _index);
                _userProperties.setPreselectAttachmentsImages(checkBoxPreselectAttachmentsImages.Checked, _index);
                _userProperties.setPreselectAttachmentsAllOther(checkBoxPreselectAttachmentsAllOther.Checked, _index);
                _userProperties.setJEMHActivated(checkBoxAcivateJEMH.Checked, _index);
                _userProperties.setAddMailAsAttachment(checkBoxAddMailAsAttachment.Checked, _index);
                _userProperties.setAddMailAsAttachmentMailFormat(comboBoxMailAsAttachmentMailFormat.Text, _index);
                _userProperties.setAddMailAsAttachmentFileName(comboBoxMailAsAttachmentFileName.Text, _index);
                _userProperties.setDoNotAddDescription(checkBoxDoNotAddDescription.Checked, _index);
                _userProperties.setDoNotAddSummary(checkBoxDoNotAddSummary.Checked, _index);
                _userProperties.setLinkAttachmentInDescription(checkBoxLinkAttachmentInDescription.Checked, _index);
                _userProperties.setWikifyDisabled(checkBoxDisableWikify.Checked, _index);
                _userProperties.setAutoSearchForIssuesForCommentsDisabled(checkBoxDisableAutoSearch.Checked, _index);
                _userProperties.setAddSubjectToComment(checkBoxAddSubjectToComment.Checked, _index);
                // The four custom-field maps store the selected field Id; "0" is the deactivated
                // placeholder from loadCustomFields.
                _userProperties.setCopyMailAddressToCFSender(comboBoxCFMapSender.SelectedValue.ToString(), _index);
                _userProperties.setCopyMailAddressToCFRecipient(comboBoxCFMapRecipient.SelectedValue.ToString(), _index);
                _userProperties.setCopyMailAddressToCFCc(comboBoxCFMapCC.SelectedValue.ToString(), _index);
                _userProperties.setCopyDateToCFDate(comboBoxCFMapDateTime.SelectedValue.ToString(), _index);
                // Only rows with both key and pattern reach the settings.
                _userProperties.setProjectMapping(saveProjectMappings(), _index);

                // -1 means no profile is chosen, which includes a profile unselected by clicking
                // it again; an empty id is stored then.
                if (listBoxJEMHProfiles.SelectedIndex != -1)
                {
                    JEMHProfile jemhProfile = (JEMHProfile)listBoxJEMHProfiles.SelectedItem;
                    _userProperties.setJEMHDefaultProfileId(jemhProfile.Id, _index);
                }
                else
                {
                    _userProperties.setJEMHDefaultProfileId("", _index);
                }

                // Runs only after every setter above has succeeded; an exception in any of them
                // skips the save and the close.
                _userProperties.Save();

                closeWindow();
            }
        }

        /// <summary>
        /// Liefert nur die Zuordnungen, in denen Projektschlüssel und RegEx ausgefüllt sind
        /// </summary>
        private RegExProjectMapping[] saveProjectMappings()
        {
            // Rows emptied by the Delete key or by a drag into the new row stay in the grid list
            // until this filter drops them.
            return _regExMappings.Where(x => !string.IsNullOrEmpty(x.ProjectKey) && !string.IsNullOrEmpty(x.RegexPattern)).ToArray();
        }

        /// <summary>
        /// Enables the issue-type drop-down only while the box is checked, then marks the form as
        /// changed.
        /// </summary>
        private void checkBoxDefaultIssueType_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDefaultIssueType.Checked)
            {
                comboBoxAllIssueTypes.Enabled = true;
            }
            else
            {
                comboBoxAllIssueTypes.Enabled = false;
            }

            inputControls_TextChanged(sender, e);
        }

        /// <summary>
        /// Fills the issue-type drop-down with a placeholder entry followed by the issue types from
        /// the server, then reselects the stored default if it is still offered.
        /// </summary>
        private void loadIssueTypes()
        {
            // Starting empty means a failed fetch still leaves a list that holds only the
            // placeholder.
            List<IssueType> jiraIssueTypes = new List<IssueType>();

            try
            {
                // Any exception, including a failed cast of the returned collection, is shown and
                // leaves the list empty.
                jiraIssueTypes = (List<IssueType>)_remoteJiraClient.GetIssueTypes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            IssueType noneFound = new IssueType
            {
                Name = _resMan.GetString("selectDefaultIssueType"),
                Id = "0"
            };

            var jiraIssueTypesWithNoneFound = new List<IssueType>();
            jiraIssueTypesWithNoneFound.AddRange(jiraIssueTypes);
            // Putting the placeholder at index 0 makes it the item selected after binding, so
            // "none chosen" is the default.
            jiraIssueTypesWithNoneFound.Insert(0, noneFound);

            // DisplayMember and ValueMember are set before DataSource, so the binding shows Name
            // and SelectedValue returns Id.
            comboBoxAllIssueTypes.DisplayMember = "Name";
            comboBoxAllIssueTypes.ValueMember = "Id";
            comboBoxAllIssueTypes.DataSource = jiraIssueTypesWithNoneFound;

            var savedDefaultIssueType = _userProperties.getDefaultIssueType(_index);
            // Only a stored Id that is among the items is applied; an empty or outdated value
            // keeps the placeholder selected.
            if (!string.IsNullOrEmpty(savedDefaultIssueType) && comboBoxAllIssueTypes.Items.Cast<IssueType>().Any(x => x.Id.Equals(savedDefaultIssueType)))
            {
                comboBoxAllIssueTypes.SelectedValue = savedDefaultIssueType;
            }
        }

        /// <summary>
        /// The image and other-file sub-options follow the main preselect box, then the form is
        /// marked as changed.
        /// </summary>
        private void checkBoxPreselectAttachments_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPreselectAttachments.Checked)
            {
                checkBoxPreselectAttachmentsImages.Enabled = true;
                checkBoxPreselectAttachmentsAllOther.Enabled = true;
            }
            else
            {
                checkBoxPreselectAttachmentsImages.Enabled = false;
                checkBoxPreselectAttachmentsAllOther.Enabled = false;
            }

            inputControls_TextChanged(sender, e);
        }

        /// <summary>
        /// Fetches all fields, keeps custom fields of type "string" for the three address maps and
        /// "datetime" for the date map, puts a "deactivated" entry with Id "0" first in each list,
        /// binds them and reselects the stored Ids.
        /// </summary>
        private void loadCustomFields()
        {
            List<Field> fields = new List<Field>();

            try
            {
                // A failed fetch is reported, and both lists then hold only the deactivated entry.
                fields = (List<Field>)_remoteJiraClient.GetFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            Field deactivated = new Field
            {
                Name = _resMan.GetString("copyToCFDeactivated"),
                Id = "0"
            };

            List<Field> cfListString = getCustomFieldsByType(fields, "string");
            // The same placeholder object heads both lists, and it is never modified.
            cfListString.Insert(0, deactivated);

            List<Field> cfListDate = getCustomFieldsByType(fields, "datetime");
            cfListDate.Insert(0, deactivated);

            // Sender, recipient and CC are bound to one shared list; BindCustomFieldsToCombobox
            // keeps their selections independent.
            BindCustomFieldsToCombobox(comboBoxCFMapSender, cfListString);
            BindCustomFieldsToCombobox(comboBoxCFMapRecipient, cfListString);
            BindCustomFieldsToCombobox(comboBoxCFMapCC, cfListString);
            BindCustomFieldsToCombobox(comboBoxCFMapDateTime, cfListDate);

            var savedCFMapSender = _userProperties.getCopyMailAddressToCFSender(_index);
            // As with issue types, a stored Id is applied only if the field still exists;
            // otherwise "deactivated" stays selected.
            if (!string.IsNullOrEmpty(savedCFMapSender) && comboBoxCFMapSender.Items.Cast<Field>().Any(x => x.Id.Equals(savedCFMapSender)))
            {
                comboBoxCFMapSender.SelectedValue = savedCFMapSender;
            }
            var savedCFMapRecipient = _userProperties.getCopyMailAddressToCFRecipient(_index);
            if (!string.IsNullOrEmpty(savedCFMapRecipient) && comboBoxCFMapRecipient.Items.Cast<Field>().Any(x => x.Id.Equals(savedCFMapRecipient)))
            {
                comboBoxCFMapRecipient.SelectedValue = savedCFMapRecipient;
            }
            var savedCFMapCC = _userProperties.getCopyMailAddressToCFCc(_index);
            if (!string.IsNullOrEmpty(savedCFMapCC) && comboBoxCFMapCC.Items.Cast<Field>().Any(x => x.Id.Equals(savedCFMapCC)))
            {
                comboBoxCFMapCC.SelectedValue = savedCFMapCC;
            }
            var savedCFMapDateTime = _userProperties.getCopyDateToCFDate(_index);
            if (!string.IsNullOrEmpty(savedCFMapDateTime) && comboBoxCFMapDateTime.Items.Cast<Field>().Any(x => x.Id.Equals(savedCFMapDateTime)))
            {
                comboBoxCFMapDateTime.SelectedValue = savedCFMapDateTime;
            }
        }

        /// <summary>
        /// Returns the custom fields whose schema type equals the given name exactly, case
        /// included; null fields and fields without a schema are skipped.
        /// </summary>
        private static List<Field> getCustomFieldsByType(List<Field> fields, string type)
        {
            var customFieldsOfType = new List<Field>();
            try
            {
                // ToList runs fully before AddRange, so an exception anywhere in the query adds
                // nothing, and the caller gets an empty list.
                customFieldsOfType.AddRange(fields.Where(x => x != null).Where(x => x.Custom).Where(x => x.Schema != null).Where(x => x.Schema.Type.Equals(type)).ToList());
            }
            catch (Exception)
            {
            }

            return customFieldsOfType;
        }

        /// <summary>
        /// Binds one drop-down to a field list, showing Name and returning Id as SelectedValue.
        /// </summary>
        private void BindCustomFieldsToCombobox(ComboBox comboBox, List<Field> fields)
        {
            // Each box gets its own BindingContext because boxes sharing a data source in one
            // context share a currency manager, so choosing a field in one would change the
            // others.
            comboBox.BindingContext = new BindingContext();
            comboBox.DataSource = fields;
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Id";
        }

        /// <summary>
        /// Turns the pattern editor and its tester on or off with the custom-pattern option, then
        /// marks the form as changed.
        /// </summary>
        private void radioButtonCommentCustomPattern_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCommentCustomPattern.Checked)
            {
                textBoxCommentCustomPattern.Enabled = true;
                textBoxTestRegex.Enabled = true;
                buttonTestRegex.Enabled = true;
                labelProjectKeyPattern.Enabled = true;
                labelExampleString.Enabled = true;
            }
            else
            {
                textBoxCommentCustomPattern.Enabled = false;
                textBoxTestRegex.Enabled = false;
                buttonTestRegex.Enabled = false;
                labelProjectKeyPattern.Enabled = false;
                labelExampleString.Enabled = false;
            }

            inputControls_TextChanged(sender, e);
        }

        /// <summary>
        /// Runs the custom pattern against the sample text and reports the issue keys found.
        /// Matches are joined with ", ", so keys K1 and K2 show the match text followed by "K1,
        /// K2".
        /// </summary>
        private void buttonTestRegex_Click(object sender, EventArgs e)
        {
            var result = _resMan.GetString("testRegexNoInput");
            // Without both a pattern and a sample the no-input message is shown.
            if (!string.IsNullOrEmpty(textBoxCommentCustomPattern.Text) && !string.IsNullOrEmpty(textBoxTestRegex.Text))
            {
                // An invalid pattern returns without showing the result box.
                if (!O2JUtils.isIssueKeyPatternValid(textBoxCommentCustomPattern.Text))
                {
                    return;
                }
                var issueKeysFound = O2JUtils.GetIssueKeyFromSubject(textBoxTestRegex.Text, textBoxCommentCustomPattern.Text, _index);
                if (issueKeysFound.Count > 0)
                {
                    result = _resMan.GetString("testRegexMatch") + " " + string.Join(", ", issueKeysFound);
                }
                else
                {
                    result = _resMan.GetString("testRegexNoMatch");
                }
            }
            MessageBox.Show(result, _resMan.GetString("testRegexProjectKey"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Checking the box fetches the profiles from a separate client, lists them and preselects
        /// the stored default profile; unchecking only disables the list.
        /// </summary>
        private void checkBoxAcivateJEMH_CheckedChanged(object sender, EventArgs e)
        {
            // Marks the form as changed first, so Save is enabled even if the fetch below fails.
            inputControls_TextChanged(sender, e);
            if (checkBoxAcivateJEMH.Checked)
            {
                listBoxJEMHProfiles.Enabled = true;
                labelJEMHInfoProfiles.Enabled = true;
                // Cleared first so that checking the box again does not list profiles twice.
                listBoxJEMHProfiles.Items.Clear();

                IJiraRemoteClient jemhRemoteClient = new JiraRestClient("jemh", _index);
                try
                {
                    List<JEMHProfile> availableProfiles = (List<JEMHProfile>)jemhRemoteClient.GetJEMHProfiles();
                    if (availableProfiles.Count == 0)
                    {
                        MessageBox.Show(_resMan.GetString("jemhNoProfilesFound"), "JEMH", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Unchecking runs this handler again on the else branch, which disables
                        // the list.
                        checkBoxAcivateJEMH.Checked = false;
                        return;
                    }
                    var selectedProfile = _userProperties.getJEMHDefaultProfileId(_index);
                    int itemIndex;
                    foreach (JEMHProfile jemhProfile in availableProfiles)
                    {
                        // Add returns the new index; when that profile matches the stored id it is
                        // selected, and if several match, the last one stays selected.
                        itemIndex = listBoxJEMHProfiles.Items.Add(jemhProfile);
                        if (selectedProfile.Equals(jemhProfile.Id))
                        {
                            listBoxJEMHProfiles.SelectedIndex = itemIndex;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the list stays enabled but empty, since it was cleared before the
                    // fetch.
                    MessageBox.Show(ex.Message, _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                listBoxJEMHProfiles.Enabled = false;
                labelJEMHInfoProfiles.Enabled = false;
            }
        }

        /// <summary>
        /// Lets a click on the profile that is already selected clear the selection, using the
        /// stored name from the previous call.
        /// </summary>
        private void listBoxJEMHProfiles_SelectedValueChanged(object sender, EventArgs e)
        {
            var profiles = sender as ListBox;
            if (profiles != null)
            {
                // Clicking the profile that is already selected clears the selection, so a profile
                // can be unselected in a single-select list. The handler compares against the last
                // selected name stored in _selectedJemhProfileName.
                if (profiles.SelectedItem != null && profiles.SelectedItem.ToString().Equals(_selectedJemhProfileName))
                {
                    _selectedJemhProfileName = profiles.SelectedItem.ToString();
                    // SetSelected(false) fires this handler again with no selection, and that call
                    // resets the stored name to null.
                    profiles.SetSelected(profiles.SelectedIndex, false);
                    return;
                }
                // Records the current selection, or null when nothing is selected, for the next
                // comparison.
                _selectedJemhProfileName = profiles.SelectedItem?.ToString();
            }
        }

        private void dgvProjectMapping_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell edit in the mapping grid counts as an unsaved change.
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// Starts dragging the row pressed at mouse-down once the pointer, with the left button
        /// held, leaves the drag box.
        /// </summary>
        private void dgvProjectMapping_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && _dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                var dragSource = dgvProjectMapping.Rows[_rowIndexFromMouseDown];
                // DoDragDrop returns only when the drag ends, after dgvProjectMapping_DragDrop has
                // run for a drop on the grid.
                dgvProjectMapping.DoDragDrop(dragSource, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Records the pressed row and a drag box of the system drag size centred on the press.
        /// </summary>
        private void dgvProjectMapping_MouseDown(object sender, MouseEventArgs e)
        {
            _rowIndexFromMouseDown = dgvProjectMapping.HitTest(e.X, e.Y).RowIndex;
            if (_rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                // With a 4x4 drag size, a press at (100,50) gives a box from (98,48) 4 wide and 4
                // high; the drag starts once the pointer leaves it.
                _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                // A press outside any row disables dragging until the next press.
                _dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Accepts the move and auto-scrolls the grid one row at a time while the cursor is near
        /// its top or bottom edge.
        /// </summary>
        private void dgvProjectMapping_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            // The cursor is converted to form coordinates and compared with the grid's Location.
            var cursorY = PointToClient(Cursor.Position).Y;
            // With the grid at Y=40 and 200 high, the cursor below Y=230 scrolls down and above
            // Y=50 scrolls up; both stop at the first or last row.
            if (cursorY > dgvProjectMapping.Location.Y + (dgvProjectMapping.Height * 0.95) &&
                dgvProjectMapping.FirstDisplayedScrollingRowIndex < dgvProjectMapping.RowCount - 1)
                ++dgvProjectMapping.FirstDisplayedScrollingRowIndex;
            if (cursorY < dgvProjectMapping.Location.Y + (dgvProjectMapping.Height * 0.05) &&
                dgvProjectMapping.FirstDisplayedScrollingRowIndex > 0)
                --dgvProjectMapping.FirstDisplayedScrollingRowIndex;
        }

        /// <summary>
        /// Moves the dragged mapping to the drop row, then rebinds the grid and enables Save.
        /// </summary>
        private void dgvProjectMapping_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space, so they are converted before the hit test.
            var clientPoint = dgvProjectMapping.PointToClient(new Point(e.X, e.Y));
            _rowIndexOfItemUnderMouseToDrop = dgvProjectMapping.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            // A drag from the grid's empty new row has no mapping to move.
            if (e.Effect == DragDropEffects.Move && _rowIndexOfItemUnderMouseToDrop >= 0 && _rowIndexFromMouseDown < _regExMappings.Count)
            {
                // The values are copied before the list changes, because inserts and removals
                // shift the indexes.
                var rowToMove = new RegExProjectMapping { ProjectKey = _regExMappings[_rowIndexFromMouseDown].ProjectKey, RegexPattern = _regExMappings[_rowIndexFromMouseDown].RegexPattern };
                // Dragging in existing rows
                if (_rowIndexOfItemUnderMouseToDrop < _regExMappings.Count)
                {
                    // Replace strings if target is empty
                    if (string.IsNullOrEmpty(_regExMappings[_rowIndexOfItemUnderMouseToDrop].RegexPattern) && string.IsNullOrEmpty(_regExMappings[_rowIndexOfItemUnderMouseToDrop].ProjectKey))
                    {
                        // An empty target row takes the dragged values, and the source row is
                        // removed.
                        _regExMappings[_rowIndexOfItemUnderMouseToDrop].RegexPattern = rowToMove.RegexPattern;
                        _regExMappings[_rowIndexOfItemUnderMouseToDrop].ProjectKey = rowToMove.ProjectKey;
                        _regExMappings.RemoveAt(_rowIndexFromMouseDown);
                    }
                    else
                    {
                        // drop down
                        if (_rowIndexOfItemUnderMouseToDrop > _rowIndexFromMouseDown)
                        {
                            // Rows A,B,C,D with B dragged onto C: inserting at 3 gives A,B,C,B,D,
                            // and removing index 1 leaves A,C,B,D.
                            _regExMappings.Insert(++_rowIndexOfItemUnderMouseToDrop, rowToMove);
                            _regExMappings.RemoveAt(_rowIndexFromMouseDown);
                        }
                        else // drop up
                        {
                            // Rows A,B,C,D with C dragged onto A: inserting at 0 gives C,A,B,C,D,
                            // and the source moved to index 3, so removing it leaves C,A,B,D.
                            _regExMappings.Insert(_rowIndexOfItemUnderMouseToDrop, rowToMove);
                            _regExMappings.RemoveAt(++_rowIndexFromMouseDown);
                        }
                    }
                }
                else // dragging in new row, delete old content from row that is beeing dragged
                {
                    // The source row is left empty rather than removed, and Save later drops it,
                    // while the copy is appended at the end.
                    _regExMappings[_rowIndexFromMouseDown].ProjectKey = "";
                    _regExMappings[_rowIndexFromMouseDown].RegexPattern = "";
                    _regExMappings.Add(rowToMove);
                }
                dgvProjectMapping.Rows[_rowIndexOfItemUnderMouseToDrop].Selected = true;
                dgvProjectMapping.Rows[_rowIndexFromMouseDown].Selected = false;
                // Clearing and resetting the binding makes the grid show the reordered list.
                dgvProjectMapping.DataSource = null;
                SetDataSourceProjectMappingDgv();
                buttonSave.Enabled = true;
            }
        }

        /// <summary>
        /// The context-menu delete clears the selected cells the same way as the Delete key.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCellsIfNotInEditMode();
        }

        private void dgvProjectMapping_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears cells only outside cell editing, so while editing the key still works
            // inside the text.
            if (e.KeyCode == Keys.Delete)
                DeleteCellsIfNotInEditMode();
        }

        /// <summary>
        /// Blanks the selected cells instead of removing rows; rows left incomplete are dropped on
        /// Save.
        /// </summary>
        private void DeleteCellsIfNotInEditMode()
        {
            // While a cell is being edited, the selected cells keep their values.
            if (!dgvProjectMapping.CurrentCell.IsInEditMode)
                foreach (DataGridViewCell cell in dgvProjectMapping.SelectedCells)
                {
                    cell.Value = "";
                }
        }

        /// <summary>
        /// Shared change handler for all inputs; Save stays disabled until one of them fires after
        /// loading.
        /// </summary>
        private void inputControls_TextChanged(object sender, EventArgs e)
        {
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// Closes the form without writing settings; buttonSave_Click calls it only after Save has
        /// run.
        /// </summary>
        private void closeWindow()
        {
            Close();
        }

        /// <summary>
        /// Discards the edits, since nothing is written until Save.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            closeWindow();
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the tabbed controls, applies the localized resources and wires the
        /// handlers. The drop-downs use SelectionChangeCommitted, which fires only on user choices,
        /// so binding them and setting SelectedValue in code never enables Save.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigAdvanced));
            checkBoxAssign = new CheckBox();
            buttonSave = new Button();
            buttonCancel = new Button();
            groupBoxMisc = new GroupBox();
            checkBoxDoNotAddSummary = new CheckBox();
            checkBoxDisplayConfirmation = new CheckBox();
            checkBoxEmbeddedBrowser = new CheckBox();
            comboBoxAllIssueTypes = new ComboBox();
            checkBoxDefaultIssueType = new CheckBox();
            checkBoxDisplayConfirmationComment = new CheckBox();
            groupBoxCommentMisc = new GroupBox();
            checkBoxAddSubjectToComment = new CheckBox();
            checkBoxDisableAutoSearch = new CheckBox();
            tabControlAdvancedConfig = new TabControl();
            createIssueTab = new TabPage();
            groupBox1 = new GroupBox();
            labelHintDefaultIssueType = new Label();
            addCommentTab = new TabPage();
            groupBoxCommentPreselectIssue = new GroupBox();
            buttonTestRegex = new Button();
            textBoxTestRegex = new TextBox();
            labelExampleString = new Label();
            labelProjectKeyPattern = new Label();
            radioButtonCommentCustomPattern = new RadioButton();
            textBoxCommentCustomPattern = new TextBox();
            radioButtonCommentDefaultIssueKey = new RadioButton();
            attachmentsTab = new TabPage();
            groupBoxAttachmentsMisc = new GroupBox();
            checkBoxPreselectAttachmentsAllOther = new CheckBox();
            checkBoxPreselectAttachmentsImages = new CheckBox();
            checkBoxPreselectAttachments = new CheckBox();
            checkBoxAddTimestampToAttachment = new CheckBox();
            checkBoxThumbnailImages = new CheckBox();
            groupBoxEmailAsAttachment = new GroupBox();
            comboBoxMailAsAttachmentFileName = new ComboBox();
            labelNamingConvention = new Label();
            comboBoxMailAsAttachmentMailFormat = new ComboBox();
            labelDefaultMailAttachmentFormat = new Label();
            checkBoxAddMailAsAttachment = new CheckBox();
            commonTab = new TabPage();
            groupBoxAttachments = new GroupBox();
            comboBoxCFMapDateTime = new ComboBox();
            labelCFMapDate = new Label();
            labelCFMapCC = new Label();
            labelCFMapRecipient = new Label();
            labelCFMapSender = new Label();
            comboBoxCFMapCC = new ComboBox();
            comboBoxCFMapRecipient = new ComboBox();
            comboBoxCFMapSender = new ComboBox();
            groupBoxCommonMisc = new GroupBox();
            checkBoxLinkAttachmentInDescription = new CheckBox();
            checkBoxDisableWikify = new CheckBox();
            checkBoxDoNotAddDescription = new CheckBox();
            checkBoxHeaderInformation = new CheckBox();
            projectMappingTab = new TabPage();
            dgvProjectMapping = new DataGridView();
            labelProjectMappingDescription = new Label();
            jemhTab = new TabPage();
            labelJemhNotForCloud = new Label();
            pictureBox1 = new PictureBox();
            listBoxJEMHProfiles = new ListBox();
            labelJEMHInfoGeneral = new Label();
            labelJEMHInfoProfiles = new Label();
            checkBoxAcivateJEMH = new CheckBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            groupBoxMisc.SuspendLayout();
            groupBoxCommentMisc.SuspendLayout();
            tabControlAdvancedConfig.SuspendLayout();
            createIssueTab.SuspendLayout();
            groupBox1.SuspendLayout();
            addCommentTab.SuspendLayout();
            groupBoxCommentPreselectIssue.SuspendLayout();
            attachmentsTab.SuspendLayout();
            groupBoxAttachmentsMisc.SuspendLayout();
            groupBoxEmailAsAttachment.SuspendLayout();
            commonTab.SuspendLayout();
            groupBoxAttachments.SuspendLayout();
            groupBoxCommonMisc.SuspendLayout();
            projectMappingTab.SuspendLayout();
            ((ISupportInitialize)dgvProjectMapping).BeginInit();
            jemhTab.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // checkBoxAssign
            // 
            resources.ApplyResources(checkBoxAssign, "checkBoxAssign");
            checkBoxAssign.Name = "checkBoxAssign";
            checkBoxAssign.UseVisualStyleBackColor = true;
            checkBoxAssign.CheckedChanged += inputControls_TextChanged;
            // 
            // buttonSave
            // 
            resources.ApplyResources(buttonSave, "buttonSave");
            buttonSave.FlatAppearance.BorderSize = 0;
            buttonSave.Image = Properties.Resources.Save_16x;
            buttonSave.Name = "buttonSave";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += buttonSave_Click;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.FlatAppearance.BorderSize = 0;
            buttonCancel.Image = Properties.Resources.Close_16x;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // groupBoxMisc
            // 
            resources.ApplyResources(groupBoxMisc, "groupBoxMisc");
            groupBoxMisc.Controls.Add(checkBoxDoNotAddSummary);
            groupBoxMisc.Controls.Add(checkBoxDisplayConfirmation);
            groupBoxMisc.Controls.Add(checkBoxEmbeddedBrowser);
            groupBoxMisc.Controls.Add(checkBoxAssign);
            groupBoxMisc.Name = "groupBoxMisc";
            groupBoxMisc.TabStop = false;
            // 
            // checkBoxDoNotAddSummary
            // 
            resources.ApplyResources(checkBoxDoNotAddSummary, "checkBoxDoNotAddSummary");
            checkBoxDoNotAddSummary.Name = "checkBoxDoNotAddSummary";
            checkBoxDoNotAddSummary.UseVisualStyleBackColor = true;
            checkBoxDoNotAddSummary.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxDisplayConfirmation
            // 
            resources.ApplyResources(checkBoxDisplayConfirmation, "checkBoxDisplayConfirmation");
            checkBoxDisplayConfirmation.Name = "checkBoxDisplayConfirmation";
            checkBoxDisplayConfirmation.UseVisualStyleBackColor = true;
            checkBoxDisplayConfirmation.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxEmbeddedBrowser
            // 
            resources.ApplyResources(checkBoxEmbeddedBrowser, "checkBoxEmbeddedBrowser");
            checkBoxEmbeddedBrowser.Name = "checkBoxEmbeddedBrowser";
            checkBoxEmbeddedBrowser.UseVisualStyleBackColor = true;
            checkBoxEmbeddedBrowser.CheckedChanged += inputControls_TextChanged;
            // 
            // comboBoxAllIssueTypes
            // 
            comboBoxAllIssueTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAllIssueTypes.FormattingEnabled = true;
            resources.ApplyResources(comboBoxAllIssueTypes, "comboBoxAllIssueTypes");
            comboBoxAllIssueTypes.Name = "comboBoxAllIssueTypes";
            comboBoxAllIssueTypes.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // checkBoxDefaultIssueType
            // 
            resources.ApplyResources(checkBoxDefaultIssueType, "checkBoxDefaultIssueType");
            checkBoxDefaultIssueType.Name = "checkBoxDefaultIssueType";
            checkBoxDefaultIssueType.UseVisualStyleBackColor = true;
            checkBoxDefaultIssueType.CheckedChanged += checkBoxDefaultIssueType_CheckedChanged;
            // 
            // checkBoxDisplayConfirmationComment
            // 
            resources.ApplyResources(checkBoxDisplayConfirmationComment, "checkBoxDisplayConfirmationComment");
            checkBoxDisplayConfirmationComment.Name = "checkBoxDisplayConfirmationComment";
            checkBoxDisplayConfirmationComment.UseVisualStyleBackColor = true;
            checkBoxDisplayConfirmationComment.CheckedChanged += inputControls_TextChanged;
            // 
            // groupBoxCommentMisc
            // 
            groupBoxCommentMisc.Controls.Add(checkBoxAddSubjectToComment);
            groupBoxCommentMisc.Controls.Add(checkBoxDisableAutoSearch);
            groupBoxCommentMisc.Controls.Add(checkBoxDisplayConfirmationComment);
            resources.ApplyResources(groupBoxCommentMisc, "groupBoxCommentMisc");
            groupBoxCommentMisc.Name = "groupBoxCommentMisc";
            groupBoxCommentMisc.TabStop = false;
            // 
            // checkBoxAddSubjectToComment
            // 
            resources.ApplyResources(checkBoxAddSubjectToComment, "checkBoxAddSubjectToComment");
            checkBoxAddSubjectToComment.Name = "checkBoxAddSubjectToComment";
            checkBoxAddSubjectToComment.UseVisualStyleBackColor = true;
            checkBoxAddSubjectToComment.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxDisableAutoSearch
            // 
            resources.ApplyResources(checkBoxDisableAutoSearch, "checkBoxDisableAutoSearch");
            checkBoxDisableAutoSearch.Name = "checkBoxDisableAutoSearch";
            checkBoxDisableAutoSearch.UseVisualStyleBackColor = true;
            checkBoxDisableAutoSearch.CheckedChanged += inputControls_TextChanged;
            // 
            // tabControlAdvancedConfig
            // 
            tabControlAdvancedConfig.Controls.Add(createIssueTab);
            tabControlAdvancedConfig.Controls.Add(addCommentTab);
            tabControlAdvancedConfig.Controls.Add(attachmentsTab);
            tabControlAdvancedConfig.Controls.Add(commonTab);
            tabControlAdvancedConfig.Controls.Add(projectMappingTab);
            tabControlAdvancedConfig.Controls.Add(jemhTab);
            tabControlAdvancedConfig.HotTrack = true;
            resources.ApplyResources(tabControlAdvancedConfig, "tabControlAdvancedConfig");
            tabControlAdvancedConfig.Multiline = true;
            tabControlAdvancedConfig.Name = "tabControlAdvancedConfig";
            tabControlAdvancedConfig.SelectedIndex = 0;
            // 
            // createIssueTab
            // 
            createIssueTab.Controls.Add(groupBox1);
            createIssueTab.Controls.Add(groupBoxMisc);
            resources.ApplyResources(createIssueTab, "createIssueTab");
            createIssueTab.Name = "createIssueTab";
            createIssueTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(labelHintDefaultIssueType);
            groupBox1.Controls.Add(checkBoxDefaultIssueType);
            groupBox1.Controls.Add(comboBoxAllIssueTypes);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // labelHintDefaultIssueType
            // 
            resources.ApplyResources(labelHintDefaultIssueType, "labelHintDefaultIssueType");
            labelHintDefaultIssueType.Name = "labelHintDefaultIssueType";
            // 
            // addCommentTab
            // 
            addCommentTab.Controls.Add(groupBoxCommentPreselectIssue);
            addCommentTab.Controls.Add(groupBoxCommentMisc);
            resources.ApplyResources(addCommentTab, "addCommentTab");
            addCommentTab.Name = "addCommentTab";
            addCommentTab.UseVisualStyleBackColor = true;
            // 
            // groupBoxCommentPreselectIssue
            // 
            groupBoxCommentPreselectIssue.Controls.Add(buttonTestRegex);
            groupBoxCommentPreselectIssue.Controls.Add(textBoxTestRegex);
            groupBoxCommentPreselectIssue.Controls.Add(labelExampleString);
            groupBoxCommentPreselectIssue.Controls.Add(labelProjectKeyPattern);
            groupBoxCommentPreselectIssue.Controls.Add(radioButtonCommentCustomPattern);
            groupBoxCommentPreselectIssue.Controls.Add(textBoxCommentCustomPattern);
            groupBoxCommentPreselectIssue.Controls.Add(radioButtonCommentDefaultIssueKey);
            resources.ApplyResources(groupBoxCommentPreselectIssue, "groupBoxCommentPreselectIssue");
            groupBoxCommentPreselectIssue.Name = "groupBoxCommentPreselectIssue";
            groupBoxCommentPreselectIssue.TabStop = false;
            // 
            // buttonTestRegex
            // 
            resources.ApplyResources(buttonTestRegex, "buttonTestRegex");
            buttonTestRegex.Name = "buttonTestRegex";
            buttonTestRegex.UseVisualStyleBackColor = true;
            buttonTestRegex.Click += buttonTestRegex_Click;
            // 
            // textBoxTestRegex
            // 
            resources.ApplyResources(textBoxTestRegex, "textBoxTestRegex");
            textBoxTestRegex.Name = "textBoxTestRegex";
            // 
            // labelExampleString
            // 
            resources.ApplyResources(labelExampleString, "labelExampleString");
            labelExampleString.Name = "labelExampleString";
            // 
            // labelProjectKeyPattern
            // 
            resources.ApplyResources(labelProjectKeyPattern, "labelProjectKeyPattern");
            labelProjectKeyPattern.Name = "labelProjectKeyPattern";
            // 
            // radioButtonCommentCustomPattern
            // 
            resources.ApplyResources(radioButtonCommentCustomPattern, "radioButtonCommentCustomPattern");
            radioButtonCommentCustomPattern.Name = "radioButtonCommentCustomPattern";
            radioButtonCommentCustomPattern.TabStop = true;
            radioButtonCommentCustomPattern.UseVisualStyleBackColor = true;
            radioButtonCommentCustomPattern.CheckedChanged += radioButtonCommentCustomPattern_CheckedChanged;
            // 
            // textBoxCommentCustomPattern
            // 
            resources.ApplyResources(textBoxCommentCustomPattern, "textBoxCommentCustomPattern");
            textBoxCommentCustomPattern.Name = "textBoxCommentCustomPattern";
            textBoxCommentCustomPattern.TextChanged += inputControls_TextChanged;
            // 
            // radioButtonCommentDefaultIssueKey
            // 
            resources.ApplyResources(radioButtonCommentDefaultIssueKey, "radioButtonCommentDefaultIssueKey");
            radioButtonCommentDefaultIssueKey.Name = "radioButtonCommentDefaultIssueKey";
            radioButtonCommentDefaultIssueKey.TabStop = true;
            radioButtonCommentDefaultIssueKey.UseVisualStyleBackColor = true;
            radioButtonCommentDefaultIssueKey.CheckedChanged += inputControls_TextChanged;
            // 
            // attachmentsTab
            // 
            attachmentsTab.Controls.Add(groupBoxAttachmentsMisc);
            attachmentsTab.Controls.Add(groupBoxEmailAsAttachment);
            resources.ApplyResources(attachmentsTab, "attachmentsTab");
            attachmentsTab.Name = "attachmentsTab";
            attachmentsTab.UseVisualStyleBackColor = true;
            // 
            // groupBoxAttachmentsMisc
            // 
            groupBoxAttachmentsMisc.Controls.Add(checkBoxPreselectAttachmentsAllOther);
            groupBoxAttachmentsMisc.Controls.Add(checkBoxPreselectAttachmentsImages);
            groupBoxAttachmentsMisc.Controls.Add(checkBoxPreselectAttachments);
            groupBoxAttachmentsMisc.Controls.Add(checkBoxAddTimestampToAttachment);
            groupBoxAttachmentsMisc.Controls.Add(checkBoxThumbnailImages);
            resources.ApplyResources(groupBoxAttachmentsMisc, "groupBoxAttachmentsMisc");
            groupBoxAttachmentsMisc.Name = "groupBoxAttachmentsMisc";
            groupBoxAttachmentsMisc.TabStop = false;
            // 
            // checkBoxPreselectAttachmentsAllOther
            // 
            resources.ApplyResources(checkBoxPreselectAttachmentsAllOther, "checkBoxPreselectAttachmentsAllOther");
            checkBoxPreselectAttachmentsAllOther.Name = "checkBoxPreselectAttachmentsAllOther";
            checkBoxPreselectAttachmentsAllOther.UseVisualStyleBackColor = true;
            checkBoxPreselectAttachmentsAllOther.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxPreselectAttachmentsImages
            // 
            resources.ApplyResources(checkBoxPreselectAttachmentsImages, "checkBoxPreselectAttachmentsImages");
            checkBoxPreselectAttachmentsImages.Name = "checkBoxPreselectAttachmentsImages";
            checkBoxPreselectAttachmentsImages.UseVisualStyleBackColor = true;
            checkBoxPreselectAttachmentsImages.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxPreselectAttachments
            // 
            resources.ApplyResources(checkBoxPreselectAttachments, "checkBoxPreselectAttachments");
            checkBoxPreselectAttachments.Name = "checkBoxPreselectAttachments";
            checkBoxPreselectAttachments.UseVisualStyleBackColor = true;
            checkBoxPreselectAttachments.CheckedChanged += checkBoxPreselectAttachments_CheckedChanged;
            // 
            // checkBoxAddTimestampToAttachment
            // 
            resources.ApplyResources(checkBoxAddTimestampToAttachment, "checkBoxAddTimestampToAttachment");
            checkBoxAddTimestampToAttachment.Name = "checkBoxAddTimestampToAttachment";
            checkBoxAddTimestampToAttachment.UseVisualStyleBackColor = true;
            checkBoxAddTimestampToAttachment.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxThumbnailImages
            // 
            resources.ApplyResources(checkBoxThumbnailImages, "checkBoxThumbnailImages");
            checkBoxThumbnailImages.Name = "checkBoxThumbnailImages";
            checkBoxThumbnailImages.UseVisualStyleBackColor = true;
            checkBoxThumbnailImages.CheckedChanged += inputControls_TextChanged;
            // 
            // groupBoxEmailAsAttachment
            // 
            groupBoxEmailAsAttachment.Controls.Add(comboBoxMailAsAttachmentFileName);
            groupBoxEmailAsAttachment.Controls.Add(labelNamingConvention);
            groupBoxEmailAsAttachment.Controls.Add(comboBoxMailAsAttachmentMailFormat);
            groupBoxEmailAsAttachment.Controls.Add(labelDefaultMailAttachmentFormat);
            groupBoxEmailAsAttachment.Controls.Add(checkBoxAddMailAsAttachment);
            resources.ApplyResources(groupBoxEmailAsAttachment, "groupBoxEmailAsAttachment");
            groupBoxEmailAsAttachment.Name = "groupBoxEmailAsAttachment";
            groupBoxEmailAsAttachment.TabStop = false;
            // 
            // comboBoxMailAsAttachmentFileName
            // 
            comboBoxMailAsAttachmentFileName.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMailAsAttachmentFileName.FormattingEnabled = true;
            comboBoxMailAsAttachmentFileName.Items.AddRange(new object[] {
                resources.GetString("comboBoxMailAsAttachmentFileName.Items"),
                resources.GetString("comboBoxMailAsAttachmentFileName.Items1"),
                resources.GetString("comboBoxMailAsAttachmentFileName.Items2")});
            resources.ApplyResources(comboBoxMailAsAttachmentFileName, "comboBoxMailAsAttachmentFileName");
            comboBoxMailAsAttachmentFileName.Name = "comboBoxMailAsAttachmentFileName";
            comboBoxMailAsAttachmentFileName.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // labelNamingConvention
            // 
            resources.ApplyResources(labelNamingConvention, "labelNamingConvention");
            labelNamingConvention.Name = "labelNamingConvention";
            // 
            // comboBoxMailAsAttachmentMailFormat
            // 
            comboBoxMailAsAttachmentMailFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMailAsAttachmentMailFormat.FormattingEnabled = true;
            comboBoxMailAsAttachmentMailFormat.Items.AddRange(new object[] {
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items"),
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items1"),
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items2"),
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items3"),
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items4"),
                resources.GetString("comboBoxMailAsAttachmentMailFormat.Items5")});
            resources.ApplyResources(comboBoxMailAsAttachmentMailFormat, "comboBoxMailAsAttachmentMailFormat");
            comboBoxMailAsAttachmentMailFormat.Name = "comboBoxMailAsAttachmentMailFormat";
            comboBoxMailAsAttachmentMailFormat.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // labelDefaultMailAttachmentFormat
            // 
            resources.ApplyResources(labelDefaultMailAttachmentFormat, "labelDefaultMailAttachmentFormat");
            labelDefaultMailAttachmentFormat.Name = "labelDefaultMailAttachmentFormat";
            // 
            // checkBoxAddMailAsAttachment
            // 
            resources.ApplyResources(checkBoxAddMailAsAttachment, "checkBoxAddMailAsAttachment");
            checkBoxAddMailAsAttachment.Name = "checkBoxAddMailAsAttachment";
            checkBoxAddMailAsAttachment.UseVisualStyleBackColor = true;
            checkBoxAddMailAsAttachment.CheckedChanged += inputControls_TextChanged;
            // 
            // commonTab
            // 
            commonTab.Controls.Add(groupBoxAttachments);
            commonTab.Controls.Add(groupBoxCommonMisc);
            resources.ApplyResources(commonTab, "commonTab");
            commonTab.Name = "commonTab";
            commonTab.UseVisualStyleBackColor = true;
            // 
            // groupBoxAttachments
            // 
            groupBoxAttachments.Controls.Add(comboBoxCFMapDateTime);
            groupBoxAttachments.Controls.Add(labelCFMapDate);
            groupBoxAttachments.Controls.Add(labelCFMapCC);
            groupBoxAttachments.Controls.Add(labelCFMapRecipient);
            groupBoxAttachments.Controls.Add(labelCFMapSender);
            groupBoxAttachments.Controls.Add(comboBoxCFMapCC);
            groupBoxAttachments.Controls.Add(comboBoxCFMapRecipient);
            groupBoxAttachments.Controls.Add(comboBoxCFMapSender);
            resources.ApplyResources(groupBoxAttachments, "groupBoxAttachments");
            groupBoxAttachments.Name = "groupBoxAttachments";
            groupBoxAttachments.TabStop = false;
            // 
            // comboBoxCFMapDateTime
            // 
            comboBoxCFMapDateTime.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCFMapDateTime.FormattingEnabled = true;
            resources.ApplyResources(comboBoxCFMapDateTime, "comboBoxCFMapDateTime");
            comboBoxCFMapDateTime.Name = "comboBoxCFMapDateTime";
            comboBoxCFMapDateTime.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // labelCFMapDate
            // 
            resources.ApplyResources(labelCFMapDate, "labelCFMapDate");
            labelCFMapDate.Name = "labelCFMapDate";
            // 
            // labelCFMapCC
            // 
            resources.ApplyResources(labelCFMapCC, "labelCFMapCC");
            labelCFMapCC.Name = "labelCFMapCC";
            // 
            // labelCFMapRecipient
            // 
            resources.ApplyResources(labelCFMapRecipient, "labelCFMapRecipient");
            labelCFMapRecipient.Name = "labelCFMapRecipient";
            // 
            // labelCFMapSender
            // 
            resources.ApplyResources(labelCFMapSender, "labelCFMapSender");
            labelCFMapSender.Name = "labelCFMapSender";
            // 
            // comboBoxCFMapCC
            // 
            comboBoxCFMapCC.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCFMapCC.FormattingEnabled = true;
            resources.ApplyResources(comboBoxCFMapCC, "comboBoxCFMapCC");
            comboBoxCFMapCC.Name = "comboBoxCFMapCC";
            comboBoxCFMapCC.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // comboBoxCFMapRecipient
            // 
            comboBoxCFMapRecipient.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCFMapRecipient.FormattingEnabled = true;
            resources.ApplyResources(comboBoxCFMapRecipient, "comboBoxCFMapRecipient");
            comboBoxCFMapRecipient.Name = "comboBoxCFMapRecipient";
            comboBoxCFMapRecipient.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // comboBoxCFMapSender
            // 
            comboBoxCFMapSender.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCFMapSender.FormattingEnabled = true;
            resources.ApplyResources(comboBoxCFMapSender, "comboBoxCFMapSender");
            comboBoxCFMapSender.Name = "comboBoxCFMapSender";
            comboBoxCFMapSender.SelectionChangeCommitted += inputControls_TextChanged;
            // 
            // groupBoxCommonMisc
            // 
            groupBoxCommonMisc.Controls.Add(checkBoxLinkAttachmentInDescription);
            groupBoxCommonMisc.Controls.Add(checkBoxDisableWikify);
            groupBoxCommonMisc.Controls.Add(checkBoxDoNotAddDescription);
            groupBoxCommonMisc.Controls.Add(checkBoxHeaderInformation);
            resources.ApplyResources(groupBoxCommonMisc, "groupBoxCommonMisc");
            groupBoxCommonMisc.Name = "groupBoxCommonMisc";
            groupBoxCommonMisc.TabStop = false;
            // 
            // checkBoxLinkAttachmentInDescription
            // 
            resources.ApplyResources(checkBoxLinkAttachmentInDescription, "checkBoxLinkAttachmentInDescription");
            checkBoxLinkAttachmentInDescription.Name = "checkBoxLinkAttachmentInDescription";
            checkBoxLinkAttachmentInDescription.UseVisualStyleBackColor = true;
            checkBoxLinkAttachmentInDescription.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxDisableWikify
            // 
            resources.ApplyResources(checkBoxDisableWikify, "checkBoxDisableWikify");
            checkBoxDisableWikify.Name = "checkBoxDisableWikify";
            checkBoxDisableWikify.UseVisualStyleBackColor = true;
            checkBoxDisableWikify.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxDoNotAddDescription
            // 
            resources.ApplyResources(checkBoxDoNotAddDescription, "checkBoxDoNotAddDescription");
            checkBoxDoNotAddDescription.Name = "checkBoxDoNotAddDescription";
            checkBoxDoNotAddDescription.UseVisualStyleBackColor = true;
            checkBoxDoNotAddDescription.CheckedChanged += inputControls_TextChanged;
            // 
            // checkBoxHeaderInformation
            // 
            resources.ApplyResources(checkBoxHeaderInformation, "checkBoxHeaderInformation");
            checkBoxHeaderInformation.Name = "checkBoxHeaderInformation";
            checkBoxHeaderInformation.UseVisualStyleBackColor = true;
            checkBoxHeaderInformation.CheckedChanged += inputControls_TextChanged;
            // 
            // projectMappingTab
            // 
            projectMappingTab.Controls.Add(dgvProjectMapping);
            projectMappingTab.Controls.Add(labelProjectMappingDescription);
            resources.ApplyResources(projectMappingTab, "projectMappingTab");
            projectMappingTab.Name = "projectMappingTab";
            projectMappingTab.UseVisualStyleBackColor = true;
            // 
            // dgvProjectMapping
            // 
            dgvProjectMapping.AllowDrop = true;
            dgvProjectMapping.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvProjectMapping.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgvProjectMapping, "dgvProjectMapping");
            dgvProjectMapping.Name = "dgvProjectMapping";
            dgvProjectMapping.RowHeadersVisible = false;
            dgvProjectMapping.CellValueChanged += dgvProjectMapping_CellValueChanged;
            dgvProjectMapping.DragDrop += dgvProjectMapping_DragDrop;
            dgvProjectMapping.DragOver += dgvProjectMapping_DragOver;
            dgvProjectMapping.KeyDown += dgvProjectMapping_KeyDown;
            dgvProjectMapping.MouseDown += dgvProjectMapping_MouseDown;
            dgvProjectMapping.MouseMove += dgvProjectMapping_MouseMove;
            // 
            // labelProjectMappingDescription
            // 
            resources.ApplyResources(labelProjectMappingDescription, "labelProjectMappingDescription");
            labelProjectMappingDescription.Name = "labelProjectMappingDescription";
            // 
            // jemhTab
            // 
            jemhTab.Controls.Add(labelJemhNotForCloud);
            jemhTab.Controls.Add(pictureBox1);
            jemhTab.Controls.Add(listBoxJEMHProfiles);
            jemhTab.Controls.Add(labelJEMHInfoGeneral);
            jemhTab.Controls.Add(labelJEMHInfoProfiles);
            jemhTab.Controls.Add(checkBoxAcivateJEMH);
            resources.ApplyResources(jemhTab, "jemhTab");
            jemhTab.Name = "jemhTab";
            jemhTab.UseVisualStyleBackColor = true;
            // 
            // labelJemhNotForCloud
            // 
            resources.ApplyResources(labelJemhNotForCloud, "labelJemhNotForCloud");
            labelJemhNotForCloud.Name = "labelJemhNotForCloud";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.jemh_logo_2019;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // listBoxJEMHProfiles
            // 
            listBoxJEMHProfiles.FormattingEnabled = true;
            resources.ApplyResources(listBoxJEMHProfiles, "listBoxJEMHProfiles");
            listBoxJEMHProfiles.Name = "listBoxJEMHProfiles";
            listBoxJEMHProfiles.SelectedIndexChanged += inputControls_TextChanged;
            listBoxJEMHProfiles.SelectedValueChanged += listBoxJEMHProfiles_SelectedValueChanged;
            // 
            // labelJEMHInfoGeneral
            // 
            resources.ApplyResources(labelJEMHInfoGeneral, "labelJEMHInfoGeneral");
            labelJEMHInfoGeneral.Name = "labelJEMHInfoGeneral";
            // 
            // labelJEMHInfoProfiles
            // 
            resources.ApplyResources(labelJEMHInfoProfiles, "labelJEMHInfoProfiles");
            labelJEMHInfoProfiles.Name = "labelJEMHInfoProfiles";
            // 
            // checkBoxAcivateJEMH
            // 
            resources.ApplyResources(checkBoxAcivateJEMH, "checkBoxAcivateJEMH");
            checkBoxAcivateJEMH.Name = "checkBoxAcivateJEMH";
            checkBoxAcivateJEMH.UseVisualStyleBackColor = true;
            checkBoxAcivateJEMH.CheckedChanged += checkBoxAcivateJEMH_CheckedChanged;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(buttonSave);
            flowLayoutPanel1.Controls.Add(buttonCancel);
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ConfigAdvanced
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(tabControlAdvancedConfig);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ConfigAdvanced";
            SizeGripStyle = SizeGripStyle.Hide;
            groupBoxMisc.ResumeLayout(false);
            groupBoxMisc.PerformLayout();
            groupBoxCommentMisc.ResumeLayout(false);
            groupBoxCommentMisc.PerformLayout();
            tabControlAdvancedConfig.ResumeLayout(false);
            createIssueTab.ResumeLayout(false);
            createIssueTab.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            addCommentTab.ResumeLayout(false);
            groupBoxCommentPreselectIssue.ResumeLayout(false);
            groupBoxCommentPreselectIssue.PerformLayout();
            attachmentsTab.ResumeLayout(false);
            groupBoxAttachmentsMisc.ResumeLayout(false);
            groupBoxAttachmentsMisc.PerformLayout();
            groupBoxEmailAsAttachment.ResumeLayout(false);
            groupBoxEmailAsAttachment.PerformLayout();
            commonTab.ResumeLayout(false);
            groupBoxAttachments.ResumeLayout(false);
            groupBoxAttachments.PerformLayout();
            groupBoxCommonMisc.ResumeLayout(false);
            groupBoxCommonMisc.PerformLayout();
            projectMappingTab.ResumeLayout(false);
            ((ISupportInitialize)dgvProjectMapping).EndInit();
            jemhTab.ResumeLayout(false);
            jemhTab.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
