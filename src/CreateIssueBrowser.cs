using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NLog;

namespace outlook2jira
{
    /// <summary>
    /// IE11 renderer: fills Jira's own create page from the prepared fields and hands the new
    /// issue key to the owner once the page lands on /browse/KEY. Used only for old Server sites
    /// and old Windows, so there is no Cloud web login here.
    /// </summary>
    public partial class CreateIssueBrowser : Form
    {
        private static outlook2jira.Settings.O2JSettings _userProperties = outlook2jira.Settings.O2JSettings.Settings;
        private string _jiraUsername;
        private string _jiraPassword;
        private string _jiraUrl;
        private string _projectId;
        private string _issueTypeId;
        private RemoteClient.IssueFields _fields;
        private bool _assignToUser;
        private bool _logging;
        private bool _debug;
        private bool _reloadedCreateIssueDialog;
        private readonly int _index;
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Index selects which stored site's URL, credentials and deployment type are used.
        /// Navigation starts during construction.
        /// </summary>
        public CreateIssueBrowser(int index, string projectId, string issueTypeId, RemoteClient.IssueFields fields, bool assignToUser)
        {
            _index = index;
            _logging = _userProperties.isLogging();
            _debug = _userProperties.isDebug();

            // Lowercased because later URL prefix checks compare page addresses against this
            // value.
            _jiraUrl = _userProperties.getJiraUrl(_index).ToLower();
            _jiraUsername = _userProperties.getJiraUsername(_index);
            _jiraPassword = _userProperties.getJiraPassword(_index);
            _issueTypeId = issueTypeId;
            _projectId = projectId;
            _fields = fields;
            _assignToUser = assignToUser;

            InitializeComponent();
            OpenCreateIssueDialog();
        }

        public void OpenCreateIssueDialog()
        {
            // Debug keeps the browser visible throughout and also skips HideContent.
            webBrowser1.Visible = _debug;
            webBrowser1.DocumentCompleted += SetSummaryAndDescription;

            string createIssueURL = _jiraUrl + "/secure/CreateIssue.jspa?pid=" + _projectId + "&issuetype=" + _issueTypeId;
            if (_logging) { _logger.Debug("OpenCreateIssueDialog: Navigating to: " + createIssueURL); }
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
            {
                webBrowser1.Navigate(createIssueURL);
            }
            else
            {
                // Server sites get Basic credentials with the first request; the token header asks
                // the site to skip its XSRF check.
                string headers = "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_jiraUsername + ":" + _jiraPassword)) + "\r\n"
                    + "X-Atlassian-Token: no-check\r\n";
                webBrowser1.Navigate(createIssueURL, null, null, headers);
            }
        }

        private void SetSummaryAndDescription(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A frame of the page finished, not the page itself.
            if (e.Url != webBrowser1.Url) { return; }
            // One-shot handler. Every OpenCreateIssueDialog call subscribes it again.
            webBrowser1.DocumentCompleted -= SetSummaryAndDescription;
            if (_logging) { _logger.Debug("SetSummaryAndDescription: Loaded: " + e.Url?.ToString()); }

            // No summary field means the form is not shown (login, SSL issue, Jira license, ...):
            // reload once, then leave the page visible so the user sees why.
            if (!SetValue("summary", _fields.Summary))
            {
                if (_logging) { _logger.Debug("SetSummaryAndDescription: Could not set summary. Probably CreateIssue page could not be displayed"); }
                if (!_reloadedCreateIssueDialog)
                {
                    _reloadedCreateIssueDialog = true;
                    OpenCreateIssueDialog();
                }
                else
                {
                    webBrowser1.Visible = true;
                }
                return;
            }
            SetValue("description", _fields.Description);
            SetCustomfields();
        }

        private void SetCustomfields()
        {
            if (_logging) { _logger.Debug("SetCustomsfields: Set customfields"); }
            // Each field has its own try, so a bad value skips only that field.
            foreach (RemoteClient.CustomField customField in _fields.CustomField)
            {
                try
                {
                    string value = customField.Value;
                    // The copy-date field gets its ISO value converted to the page's date picker
                    // format.
                    if (customField.Id.Equals(_userProperties.getCopyDateToCFDate(_index)) && !string.IsNullOrEmpty(value))
                    {
                        value = ToDatePickerValue(value);
                    }
                    if (_logging) { _logger.Debug("SetCustomsfields: Setting customfield " + customField.Id); }
                    SetValue(customField.Id, value);
                }
                catch
                {
                    if (_logging) { _logger.Debug("SetCustomsfields: Could not set field with ID " + customField.Id); }
                }
            }

            if (_assignToUser)
            {
                webBrowser1.Document.GetElementById("assign-to-me-trigger")?.InvokeMember("click");
            }

            // The page is revealed only after fields are set and the surrounding content is
            // hidden.
            HideContent();
            webBrowser1.Visible = true;

            // The next navigation is taken to be the form submission.
            webBrowser1.Navigating += CheckPageAfterFormSubmit;
        }

        private void CheckPageAfterFormSubmit(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Navigations inside frames are not the form submission.
            if (!string.IsNullOrEmpty(e.TargetFrameName)) { return; }
            webBrowser1.Navigating -= CheckPageAfterFormSubmit;
            if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: " + e.Url?.ToString()); }
            webBrowser1.Visible = false;
            string currentUri = e.Url.AbsoluteUri;
            // Staying on the create page means the submit was rejected. The content is hidden
            // again and both handlers are re-armed for the next try.
            if (currentUri.StartsWith(_jiraUrl + "/secure/CreateIssue", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: URL starts with /secure/CreateIssue"); }
                webBrowser1.DocumentCompleted += HideContentAfterStayingOnPage;
                webBrowser1.Navigating += CheckPageAfterFormSubmit;
            }
            else if (currentUri.StartsWith(_jiraUrl + "/browse/", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: URL starts with /browse, close window and cleanup"); }
                // The last path segment of the /browse/ URL is the new issue key handed to the
                // owner.
                ((CreateIssueDialog)Owner).AddAttachmentsAfterIssueCreation(e.Url.AbsolutePath.Split('/').Last());
                CleanupAndClose();
            }
            else
            {
                if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: URL is " + currentUri + ", closing window and cleanup"); }
                CleanupAndClose();
            }
        }

        private void HideContentAfterStayingOnPage(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url != webBrowser1.Url) { return; }
            webBrowser1.DocumentCompleted -= HideContentAfterStayingOnPage;
            HideContent();
            webBrowser1.Visible = true;
        }

        /// <returns>false when the page has no element with this id.</returns>
        private bool SetValue(string id, string value)
        {
            HtmlElement element = webBrowser1.Document?.GetElementById(id);
            if (element == null)
            {
                if (_logging) { _logger.Debug("SetValue: No element with ID " + id); }
                return false;
            }
            element.SetAttribute("value", value ?? string.Empty);
            return true;
        }

        /// <summary>
        /// Converts Jira's "yyyy-MM-ddTHH:mm:ss.fff+hhmm" to the page's date picker format, read
        /// from the ajs-date-complete meta tag, or the default when the page gives none.
        /// </summary>
        private string ToDatePickerValue(string jiraDateTime)
        {
            string datePickerFormat = webBrowser1.Document?.GetElementsByTagName("meta").Cast<HtmlElement>()
                .Where(meta => meta.GetAttribute("name") == "ajs-date-complete")
                .Select(meta => meta.GetAttribute("content")).FirstOrDefault();
            if (string.IsNullOrEmpty(datePickerFormat))
            {
                datePickerFormat = Constants.DEFAULT_DATE_PICKER_FORMAT;
            }
            // Adds the colon "zzz" expects to the offset, and converts the page's "a" AM/PM
            // marker to .NET's "tt".
            DateTime dateValue = DateTime.ParseExact(jiraDateTime.Insert(jiraDateTime.Length - 2, ":"),
                "yyyy-MM-ddTHH\\:mm\\:ss.fffzzz", CultureInfo.InvariantCulture);
            return dateValue.ToString(datePickerFormat.Replace("a", "tt"), CultureInfo.InvariantCulture);
        }

        private void HideContent()
        {
            if (_debug) { return; }
            try
            {
                webBrowser1.Document?.InvokeScript("eval", new object[] { @"jQuery('#issue-create').parents().siblings().hide();
                    jQuery('.popup-trigger, .help-lnk, .issue-picker-popup').hide();
                    jQuery('body').css({'min-width':'0px'});
                    jQuery('#page-body > #content').css({'border-top':'0px'});" });
            }
            catch
            {
                //do nothing
            }
        }

        private void CleanupAndClose()
        {
            webBrowser1.Stop();
            base.Hide();
            this.Close();
        }
    }
}
