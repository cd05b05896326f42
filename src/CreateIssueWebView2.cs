/*
 * Shows Jira's create-issue page for one project and issue type in an embedded browser, fills in
 * the summary, description and custom fields from the given IssueFields, and trims the page down
 * to the form. Control runs through browser events: OpenCreateIssueDialog navigates,
 * SetSummaryAndDescription fills the form once the page has loaded, and CheckPageAfterFormSubmit
 * watches the next navigation to learn whether an issue was created. Server deployments get a
 * Basic Authorization header on every request to the Jira URL. On Cloud, a missing form leads to a
 * scripted login on the Atlassian login page, driven by a chain of timer ticks that share
 * _dispatcherTimer. Most handlers remove themselves when they fire, so each runs once per
 * attachment.
 */
using Newtonsoft.Json;
using NLog;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;
using outlook2jira.Utils;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;

namespace outlook2jira
{
    public partial class CreateIssueWebView2 : Form
    {
        /// <summary>
        /// One shared settings object for all instances; _index picks which configured Jira
        /// connection this window reads from it.
        /// </summary>
        private static readonly O2JSettings _userProperties = O2JSettings.Settings;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly string _jiraUsername;
        private readonly string _jiraPassword;
        private readonly string _jiraUrl;
        private readonly string _projectId;
        private readonly string _issueTypeId;
        /// <summary>
        /// Source of the values written into the page: summary, description and the CustomField
        /// list walked by SetCustomfields.
        /// </summary>
        private IssueFields _fields;
        private bool _assignToUser;
        private bool _logging;
        private bool _debug;
        /// <summary>
        /// Set by ReloadCreateIssueDialogOnce so that a Server page without the form is reloaded at
        /// most once per window.
        /// </summary>
        private bool _reloadedCreateIssueDialog = false;

        /// <summary>
        /// Shared by every step of the Cloud login chain; each tick handler stops it and removes
        /// itself before the next step reuses or replaces it.
        /// </summary>
        private DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// The browser set up on the shared profile folder; OpenCreateIssueDialog waits for it.
        /// </summary>
        private readonly Task _initialization;

        // dispatcher timespan
        private const int DISPATCHER_TIMESPAN = 2;

        // settings index
        private readonly int _index;

        #region Strings

        /// <summary>
        /// Supplies the localized error title and login-failure text shown by
        /// DispatcherTimerCheckForCloudLoginFailure.
        /// </summary>
        private System.Resources.ResourceManager _resMan = new System.Resources.ResourceManager("outlook2jira.WinFormStrings",
                                                             System.Reflection.Assembly.GetExecutingAssembly());

        #endregion

        /// <summary>
        /// Settings are read before InitializeComponent, and the browser setup is started before
        /// the first navigation is requested, so OpenCreateIssueDialog always has a Task to wait
        /// on.
        /// </summary>
        public CreateIssueWebView2(int index, string projectId, string issueTypeId, IssueFields fields, bool assignToUser)
        {
            _index = index;
            _logging = _userProperties.isLogging();
            _debug = _userProperties.isDebug();
            // Lowercased so the prefix checks against the browser's lowercased Source in
            // DispatcherTimerCheckForCloudLoginFailure can match.
            _jiraUrl = _userProperties.getJiraUrl(_index).ToLower();
            _jiraUsername = _userProperties.getJiraUsername(_index);
            _jiraPassword = _userProperties.getJiraPassword(_index);
            _issueTypeId = issueTypeId;
            _projectId = projectId;
            _fields = fields;
            _assignToUser = assignToUser;
            InitializeComponent();
            labelLoading.Visible = false;
            pictureBoxLoading.Visible = false;
            _initialization = InitializeAsync();
            // Called without waiting: the method is async void, so the constructor returns while
            // the navigation is still waiting for _initialization.
            OpenCreateIssueDialog();
        }

        private async Task InitializeAsync()
        {
            // Every window uses the same profile folder, so cookies and a Cloud login session
            // carry over between windows and runs.
            var userDataFolder = Environment.GetFolderPath(Environment
                .SpecialFolder.LocalApplicationData)
                + "\\Outlook Connector for Jira\\Browser";
            var env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userDataFolder, null);
            // Completes the WebView2 control against the environment above; later
            // EnsureCoreWebView2Async(null) calls work on this same core.
            await this.webView2.EnsureCoreWebView2Async(env);
        }

        /// <summary>
        /// Entry point for the first load and for every retry after a reload or a Cloud login, so
        /// each call attaches its handlers again.
        /// </summary>
        public async void OpenCreateIssueDialog()
        {
            // In debug mode the browser stays visible while loading and HideContent leaves the
            // page untouched, which shows the full Jira page.
            if (_debug)
            {
                webView2.Visible = true;
            }
            else
            {
                webView2.Visible = false;
            }

            // The editor-mode script has to run while the page content loads, so it is attached
            // before any navigation starts.
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_SERVER))
            {
                webView2.ContentLoading += SetCookies;
            }

            await _initialization;
            await webView2.EnsureCoreWebView2Async(null);
            // Attached only after the core exists; SetSummaryAndDescription removes itself, so
            // only the first completed navigation fills the form.
            webView2.NavigationCompleted += SetSummaryAndDescription;

            // Opens the create form for the given project id and issue type id directly, without
            // Jira's project picker.
            string URL = _jiraUrl + "/secure/CreateIssue.jspa?pid=" + _projectId + "&issuetype=" + _issueTypeId;

            // Cloud relies on the browser session stored in the profile folder; Server sends the
            // stored user name and password instead.
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
            {
                webView2.CoreWebView2.Navigate(URL);
            }
            else
            {
                // Standard Basic scheme: UTF-8 bytes of "user:password", Base64 encoded and
                // prefixed with "Basic ".
                byte[] authByteArray = System.Text.Encoding.UTF8.GetBytes(_jiraUsername + ":" + _jiraPassword);
                string authHeader = "Basic " + System.Convert.ToBase64String(authByteArray);
                // The filter limits WebResourceRequested to URLs under the Jira base address, so
                // only requests to that host carry the credentials.
                webView2.CoreWebView2.AddWebResourceRequestedFilter(_jiraUrl + "/*", Microsoft.Web.WebView2.Core.CoreWebView2WebResourceContext.All);
                webView2.CoreWebView2.WebResourceRequested += delegate (object obj, Microsoft.Web.WebView2.Core.CoreWebView2WebResourceRequestedEventArgs args)
                {
                    args.Request.Headers.SetHeader("Authorization", authHeader);
                    args.Request.Headers.SetHeader("X-Atlassian-Token", "no-check");
                };
                webView2.CoreWebView2.Navigate(URL);
            }
        }

        /// <summary>
        /// Runs on the first ContentLoading only; Jira versions below 8.15.0 read the editor mode
        /// from a cookie, later ones from sessionStorage, and both set it to source.
        /// </summary>
        private void SetCookies(object sender, Microsoft.Web.WebView2.Core.CoreWebView2ContentLoadingEventArgs e)
        {
            webView2.ContentLoading -= SetCookies;
            if (O2JUtils.IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index),
                        "8.15.0"))
            {
                string scriptGetCreateIssue = "document.cookie = 'jira.editor.user.mode=source';";
                webView2.ExecuteScriptAsync(scriptGetCreateIssue);
            }
            else
            {
                string scriptGetCreateIssue = "window.sessionStorage.setItem('jira.editor.user.mode','source');";
                webView2.ExecuteScriptAsync(scriptGetCreateIssue);
            }
        }

        /// <summary>
        /// Decides whether the create form is shown: if it is, the fields are filled; if not, Cloud
        /// goes to login and Server reloads once. Exceptions are logged and end the attempt.
        /// </summary>
        private async void SetSummaryAndDescription(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            if (_logging)
            {
                _logger.Debug("SetSummaryAndDescription: Navigation completed");
            }
            webView2.NavigationCompleted -= SetSummaryAndDescription;

            try
            {
                // ExecuteScriptAsync returns the result as JSON text, so a page without a
                // description element gives an empty result or one containing null or undefined,
                // which the next check catches.
                string scriptFindDescription = "document.getElementById('description').id;";
                string res = await webView2.ExecuteScriptAsync(scriptFindDescription);
                if (string.IsNullOrEmpty(res) || res.Contains("null") || res.Contains("undefined"))
                {
                    _logger.Debug("Could not set summary and description");
                    // A missing form on Cloud is taken to mean there is no login session yet.
                    if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
                    {
                        if (_logging)
                        {
                            _logger.Debug("SetSummaryAndDescription: Logging in to Jira Cloud");
                        }
                        OpenJiraCloudLoginPage();
                    }
                    else
                    {
                        if (_logging)
                        {
                            _logger.Debug("SetSummaryAndDescription: Reload Create Issue Dialog");
                        }
                        ReloadCreateIssueDialogOnce("SetSummaryAndDescription");
                    }

                    return;
                }
                // JsonConvert turns the text into a quoted JavaScript string literal with quotes,
                // line breaks and backslashes escaped, so the mail text cannot break the script.
                string script1 = string.Format("document.getElementById('description').value = {0};", JsonConvert.SerializeObject(_fields.Description));
                webView2.ExecuteScriptAsync(script1);

                string script2 = string.Format("document.getElementById('summary').value = {0};", JsonConvert.SerializeObject(_fields.Summary));
                webView2.ExecuteScriptAsync(script2);

                // Starts without being awaited; it also makes the browser visible and arms the
                // submit check.
                SetCustomfields();
            }
            catch (Exception ex)
            {
                _logger.Debug("SetSummaryAndDescription: Exception " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the loading image instead of the browser while the login page is scripted; the
        /// email is passed URL-escaped in the query string.
        /// </summary>
        private void OpenJiraCloudLoginPage()
        {
            webView2.Visible = false;
            labelLoading.Visible = true;
            pictureBoxLoading.Visible = true;
            webView2.NavigationCompleted += LoginToJiraCloud;
            string URL = "https://id.atlassian.com/login?email=" + Uri.EscapeDataString(_jiraUsername);
            webView2.CoreWebView2.Navigate(URL);
        }

        /// <summary>
        /// Once the login page has loaded, waits DISPATCHER_TIMESPAN (2) seconds before the first
        /// scripted click so the page scripts can finish.
        /// </summary>
        private void LoginToJiraCloud(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            webView2.NavigationCompleted -= LoginToJiraCloud;
            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Tick += new EventHandler(DispatcherTimerClickLoginFirstTime);
            _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN);
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// First login step: clicks the submit button after the email, then arms a timer for the
        /// password step. It also clicks a continue button and starts listening for the Atlassian
        /// start page.
        /// </summary>
        private async void DispatcherTimerClickLoginFirstTime(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            // A new EventHandler for the same method and target compares equal to the one added
            // earlier, so this removal works.
            _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerClickLoginFirstTime);

            // Counts the two try blocks that throw; only when both do is the browser shown so the
            // user can log in by hand.
            int errorCount = 0;
            try
            {
                string scriptLogin = "document.getElementById('login-submit').click();";
                await webView2.ExecuteScriptAsync(scriptLogin);
                _dispatcherTimer = new DispatcherTimer();
                _dispatcherTimer.Tick += new EventHandler(DispatcherTimerEnterPassword);
                _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN);
                _dispatcherTimer.Start();
            }
            catch
            {
                errorCount += 1;
            }

            try
            {
                webView2.NavigationCompleted += WaitForCloudLoginCompleted;
                string scriptLoginNext = "document.getElementById('continue').click();";
                await webView2.ExecuteScriptAsync(scriptLoginNext);
            }
            catch
            {
                errorCount += 1;
            }
            if (errorCount == 2)
            {
                webView2.Visible = true;
                labelLoading.Visible = false;
                pictureBoxLoading.Visible = false;
            }
        }

        /// <summary>
        /// Second step: writes the stored password as an escaped string literal into the password
        /// field, then waits DISPATCHER_TIMESPAN - 1, which is 1 second, before clicking submit.
        /// </summary>
        private async void DispatcherTimerEnterPassword(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerEnterPassword);
            try
            {
                string scriptPassword = string.Format("document.getElementById('password').value = {0};", JsonConvert.SerializeObject(_jiraPassword));
                await webView2.ExecuteScriptAsync(scriptPassword);
                // The same timer object is reused here; its handler was removed above, so only the
                // next step is attached.
                _dispatcherTimer.Tick += new EventHandler(DispatcherTimerClickLoginSecondTime);
                _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN - 1);
                _dispatcherTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Third step: submits the password, then gives the login DISPATCHER_TIMESPAN * 3, which is
        /// 6 seconds, before the failure check runs.
        /// </summary>
        private async void DispatcherTimerClickLoginSecondTime(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerClickLoginSecondTime);
            try
            {
                string scriptLogin = "document.getElementById('login-submit').click();";
                await webView2.ExecuteScriptAsync(scriptLogin);
            }
            catch
            {
            }
            // Detached first, as the first click may have attached it already.
            webView2.NavigationCompleted -= WaitForCloudLoginCompleted;
            webView2.NavigationCompleted += WaitForCloudLoginCompleted;

            _dispatcherTimer.Tick += new EventHandler(DispatcherTimerCheckForCloudLoginFailure);
            _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN * 3);
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// If after those 6 seconds the browser is not on a page under the Jira URL, the login
        /// counts as failed: the user sees an error and the window closes.
        /// </summary>
        private void DispatcherTimerCheckForCloudLoginFailure(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerCheckForCloudLoginFailure);
            if (!webView2.Source.AbsoluteUri.ToLower().StartsWith(_jiraUrl))
            {
                if (_logging)
                {
                    _logger.Debug("CheckForCloudLoginIssues: Could not login to Jira Cloud.");
                }
                MessageBox.Show(_resMan.GetString("cloudWebLoginFailed"),
                               _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                CleanupAndClose();
            }
        }

        private void WaitForCloudLoginCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            // Any navigation cancels the failure check, even one that has not reached the start
            // page yet. Only the failure check runs on the six-second interval, so the password
            // steps before it keep their timer.
            if (_dispatcherTimer != null && _dispatcherTimer.Interval == TimeSpan.FromSeconds(DISPATCHER_TIMESPAN * 3))
            {
                _dispatcherTimer.Stop();
                _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerCheckForCloudLoginFailure);
            }
            // Reaching the Atlassian start page counts as a finished login; the form is then
            // opened again, this time with the session in the profile.
            if (webView2.Source.AbsoluteUri.StartsWith("https://start.atlassian"))
            {
                if (_logging)
                {
                    _logger.Debug("WaitForCloudLoginCompleted: Jira Cloud Login completed");
                }
                webView2.NavigationCompleted -= WaitForCloudLoginCompleted;
                webView2.Stop();
                OpenCreateIssueDialog();
            }
        }

        /// <summary>
        /// Only the first call reloads; later calls only log, so a Server page that keeps failing
        /// cannot loop.
        /// </summary>
        private void ReloadCreateIssueDialogOnce(string methodName)
        {
            if (!_reloadedCreateIssueDialog)
            {
                _reloadedCreateIssueDialog = true;
                OpenCreateIssueDialog();
            }

            if (_logging)
            {
                _logger.Debug(methodName + ": Could not set description. Probably CreateIssue page could not be displayed (SSL issue, Jira license, ...)");
            }
        }

        /// <summary>
        /// Writes each custom field into the element with the field's id, one script per field; a
        /// field that throws is logged and skipped. Afterwards it assigns to the user if asked,
        /// hides the page frame and shows the browser.
        /// </summary>
        private async void SetCustomfields()
        {
            if (_logging)
            {
                _logger.Debug("SetCustomsfields: Set customfields");
            }
            foreach (CustomField customField in _fields.CustomField)
            {
                try
                {
                    string customFieldId = customField.Id;
                    // The field configured to receive the copied date is converted into the page's
                    // date-picker format; all other fields are written as given.
                    if (customFieldId.Equals(_userProperties.getCopyDateToCFDate(_index))
                            && !string.IsNullOrEmpty(customField.Value))
                    {
                        if (_logging)
                        {
                            _logger.Debug("SetCustomsfields: Setting copy date customfield " + customFieldId);
                        }

                        // Puts a colon before the last two characters, turning an offset such as
                        // "+0200" into "+02:00", which the zzz part of dateFormat expects.
                        string timeString = customField.Value.Insert(customField.Value.Length - 2, ":");
                        string dateFormat = "yyyy-MM-ddTHH\\:mm\\:ss.fffzzz";

                        // Read from the page for every date field; it comes back as JSON, with
                        // surrounding quotes or as "null" when the meta tag is missing.
                        string datePickerFormat = await GetDatePickerFormat();
                        if (string.IsNullOrEmpty(datePickerFormat) || datePickerFormat.Contains("null")
                                || datePickerFormat.Contains("undefined"))
                        {
                            datePickerFormat = Constants.DEFAULT_DATE_PICKER_FORMAT;
                        }
                        // Strips the JSON quotes and maps every "a" to "tt", .NET's AM/PM
                        // designator; the result is used as a .NET format string.
                        datePickerFormat = datePickerFormat.Replace("\"", "").Replace("'", "")
                                                .Replace("a", "tt");

                        // Throws FormatException if the value does not match dateFormat; the catch
                        // below then skips this field.
                        DateTime dt = DateTime.ParseExact(timeString, dateFormat, CultureInfo.InvariantCulture);
                        string script = string.Format("document.getElementById('{0}').value = '{1}';",
                            customFieldId, dt.ToString(datePickerFormat, CultureInfo.InvariantCulture));
                        webView2.ExecuteScriptAsync(script);
                    }
                    else
                    {
                        if (_logging)
                        {
                            _logger.Debug("SetSummaryAndCustomsfields: Setting customfield " + customFieldId);
                        }
                        // The value becomes an escaped string literal; the id is inserted as it
                        // stands.
                        string script = string.Format("document.getElementById('{0}').value = {1};",
                            customFieldId, JsonConvert.SerializeObject(customField.Value));
                        webView2.ExecuteScriptAsync(script);
                    }
                }
                catch
                {
                    if (_logging)
                    {
                        _logger.Debug("SetSummaryAndCustomsfields: Could not set field with ID " + customField.Id);
                    }
                }
            }

            // Clicks Jira's assign-to-me link so the new issue is assigned to the logged-in user.
            if (_assignToUser)
            {
                try
                {
                    string script = "document.getElementById('assign-to-me-trigger').click();";
                    webView2.ExecuteScriptAsync(script);
                }
                catch { }
            }

            HideContent();
            labelLoading.Visible = false;
            pictureBoxLoading.Visible = false;
            webView2.Visible = true;
            // The post-increment sets the parent one pixel wider, then the assignment writes the
            // old width back, so the parent is resized twice.
            webView2.Parent.Width = webView2.Parent.Width++;
            // From here on the next navigation is taken as the result of submitting the form.
            webView2.NavigationStarting += CheckPageAfterFormSubmit;
        }

        /// <summary>
        /// Sorts the navigation after submit: staying on CreateIssue means Jira showed the form
        /// again, so the page is re-hidden and the check re-armed; a /browse/ URL means the issue
        /// was created; any other URL closes the window.
        /// </summary>
        private void CheckPageAfterFormSubmit(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
        {
            webView2.NavigationStarting -= CheckPageAfterFormSubmit;
            if (_logging)
            {
                _logger.Debug("CheckPageAfterFormSubmit: " + e.Uri);
            }

            webView2.Visible = false;

            string currentURL = e.Uri;
            if (currentURL.StartsWith(_jiraUrl + "/secure/CreateIssue", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging)
                {
                    _logger.Debug("CheckPageAfterFormSubmit: URL starts with /secure/CreateIssue");
                }
                HideContent();
                webView2.NavigationCompleted += HideContentAfterStayingOnPage;
                webView2.NavigationStarting += CheckPageAfterFormSubmit;
            }
            else if (currentURL.StartsWith(_jiraUrl + "/browse/", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging)
                {
                    _logger.Debug("CheckPageAfterFormSubmit: URL starts with /browse, close window and cleanup");
                }
                // The issue key is the last path segment, e.g. ".../browse/ABC-12" gives "ABC-12".
                string[] words = currentURL.Split('/');
                string issueLink = words.Last();
                NotifyCreateIssueDialogAboutIssueCreation(issueLink);
                CleanupAndClose();
            }
            else
            {
                if (_logging)
                {
                    _logger.Debug("CheckCurrentPage: URL is " + currentURL + ", closing window and cleanup");
                }
                CleanupAndClose();
            }
        }

        private void HideContentAfterStayingOnPage(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            webView2.NavigationCompleted -= HideContentAfterStayingOnPage;
            HideContent();
            webView2.Visible = true;
        }

        /// <summary>
        /// Reads the content of the ajs-date-complete meta tag that Jira's page puts in its head.
        /// </summary>
        private Task<string> GetDatePickerFormat()
        {
            string script = "document.head.querySelector(\"meta[name='ajs-date-complete'][content]\").content;";
            return webView2.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// Uses jQuery on the page to hide every element outside the issue-create form's branch and
        /// remove the width and border limits; skipped in debug mode.
        /// </summary>
        private void HideContent()
        {
            if (!_debug)
            {
                try
                {
                    string script = @"jQuery('#issue-create').parents().siblings().hide();
                                            jQuery('body').css({'min-width':'0px'});
                                            jQuery('#page-body > #content').css({ 'border-top':'0px'});";
                    webView2.ExecuteScriptAsync(script);
                }
                catch { }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException unless this window's Owner is a CreateIssueDialog;
        /// that dialog then handles the attachments for the new issue.
        /// </summary>
        private void NotifyCreateIssueDialogAboutIssueCreation(string issueLink)
        {
            CreateIssueDialog createIssueDialog = (CreateIssueDialog)Owner;
            createIssueDialog.AddAttachmentsAfterIssueCreation(issueLink);
        }

        /// <summary>
        /// clean up all controls
        /// </summary>
        private void CleanupAndClose()
        {
            // Stops any loading first, so no further navigation handlers run while the window
            // closes.
            webView2.Stop();
            Hide();
            Close();
        }
    }
}
