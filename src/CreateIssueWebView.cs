/*
 * Shows Jira's own Create Issue web page in an embedded browser, fills it with summary,
 * description and custom field values from the caller, and passes the last path segment of the
 * created issue's browse URL back to the owning dialog. Control runs as a chain of one-shot event
 * handlers: each detaches itself, does its step and attaches the next one. Server connections send
 * a Basic authorization header and switch the editor to source mode while content loads. On Cloud,
 * a failed fill leads to a timed, scripted sign-in on the Atlassian account page, after which the
 * form is opened again. After filling, the page is trimmed with jQuery and shown, and the next
 * navigation decides whether to stay, report the issue, or close.
 */
using System;
using Microsoft.Toolkit.Forms.UI.Controls;
using System.Windows.Threading;
using Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using NLog;
using System.Resources;
using System.Reflection;
using static outlook2jira.Utils.O2JUtils;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace outlook2jira
{
    public partial class CreateIssueWebView : Form
    {
        /// <summary>
        /// One settings object shared by all windows; every value is read for the connection given
        /// by _index.
        /// </summary>
        private static outlook2jira.Settings.O2JSettings _userProperties = outlook2jira.Settings.O2JSettings.Settings;
        private string _jiraUsername;
        private string _jiraPassword;
        private string _jiraUrl;
        private string _projectId;
        private string _issueTypeId;
        private RemoteClient.IssueFields _fields;
        /// <summary>
        /// Localized texts for the message boxes, looked up by key.
        /// </summary>
        private ResourceManager _resMan = new ResourceManager("outlook2jira.WinFormStrings", Assembly.GetExecutingAssembly());
        private bool _assignToUser;
        private bool _logging;
        private bool _debug;
        /// <summary>
        /// Set on the first reopen by ReloadCreateIssueDialogOnce, so a failing Server page is
        /// reopened at most once per window.
        /// </summary>
        private bool _reloadedCreateIssueDialog;
        /// <summary>
        /// Holds the timer for the current timed step of the Cloud sign-in; each tick handler stops
        /// it and detaches itself before the next step reattaches a handler.
        /// </summary>
        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// The password step uses half of this (integer division, 2 / 2 = 1 s) and the failure
        /// check three times it (6 s).
        /// </summary>
        private const int DISPATCHER_TIMESPAN = 2; //seconds
        /// <summary>
        /// Index of the Jira connection in the settings; every settings getter here takes it.
        /// </summary>
        private readonly int _index;
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Navigation starts inside the constructor, so the page is already loading before the form
        /// is shown.
        /// </summary>
        public CreateIssueWebView(int index, string projectId, string issueTypeId, RemoteClient.IssueFields fields, bool assignToUser)
        {
            _index = index;
            _logging = _userProperties.isLogging();
            _debug = _userProperties.isDebug();

            // Lower-cased so the failure check can compare it with the lower-cased current page
            // URL.
            _jiraUrl = _userProperties.getJiraUrl(_index).ToLower();
            _jiraUsername = _userProperties.getJiraUsername(_index);
            _jiraPassword = _userProperties.getJiraPassword(_index);
            _issueTypeId = issueTypeId;
            _projectId = projectId;
            _fields = fields;
            _assignToUser = assignToUser;

            InitializeComponent();
            // Needed because every later step works by running script inside the page.
            webView1.IsJavaScriptEnabled = true;
            OpenCreateIssueDialog();
        }

        /// <summary>
        /// Also called again after a Cloud sign-in and for the single Server reload; each call
        /// attaches fresh handlers. With project 10000 and issue type 3 the path is
        /// /secure/CreateIssue.jspa?pid=10000&amp;issuetype=3 under the Jira URL.
        /// </summary>
        public void OpenCreateIssueDialog()
        {
            // Outside debug mode the browser stays hidden until the form has been filled and
            // trimmed.
            if (_debug)
            {
                webView1.Visible = true;
            }
            else
            {
                webView1.Visible = false;
            }

            // Only Server gets the source-mode step, which runs when content starts loading.
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_SERVER)){
                webView1.ContentLoading += SetCookies;
            }

            // Filling waits for the first completed navigation.
            webView1.NavigationCompleted += SetSummaryAndDescription;
            String createIssueURL = _jiraUrl + "/secure/CreateIssue.jspa?pid=" + _projectId + "&issuetype=" + _issueTypeId;
            if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
            {
                // Cloud navigates without credentials; if the page then cannot be filled, the
                // scripted sign-in path is taken.
                webView1.Navigate(createIssueURL);
            }
            else {
                // Basic credentials come from the settings: user "u" and password "p" give "Basic
                // " plus Base64 of "u:p", which is "dTpw".
                Dictionary<string, string> httpHeader = new Dictionary<string, string>();
                httpHeader.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_jiraUsername + ":" + _jiraPassword)));
                // The header value Jira uses to skip its XSRF token check.
                httpHeader.Add("X-Atlassian-Token", "no-check");
               
                   
                Uri createIssueUri = new Uri(createIssueURL);
                webView1.Navigate(createIssueUri, HttpMethod.Get, null, httpHeader);
            }
        }

        /// <summary>
        /// Detaches at once so it runs for the first content load only. Versions reported as
        /// smaller than 8.15.0 get a cookie, later ones a sessionStorage entry, each setting the
        /// editor user mode to "source".
        /// </summary>
        private void SetCookies(object sender, WebViewControlContentLoadingEventArgs e)
        {
            webView1.ContentLoading -= SetCookies;
            String script;
            if (IsVersion1SmallerThanVersion2(_userProperties.getJiraVersion(_index), "8.15.0")) {
                script = "document.cookie = 'jira.editor.user.mode=source';";
                webView1.InvokeScriptAsync("eval", new string[] { script });
            }
            else
            {
                script = "window.sessionStorage.setItem('jira.editor.user.mode','source');";
                webView1.InvokeScriptAsync("eval", new string[] { script});
            }
        }

        /// <summary>
        /// A failed navigation shows an error box, but processing still continues to the fill
        /// attempt, whose outcome decides recovery.
        /// </summary>
        private async void SetSummaryAndDescription(object sender, WebViewControlNavigationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
            {
                _logger.Debug("SetSummaryAndDescription Web Error Status: " + e.WebErrorStatus.ToString());
                MessageBox.Show(string.Format(_resMan.GetString("webViewBrowserError"), e.WebErrorStatus), _resMan.GetString("error"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (_logging)
            {
                _logger.Debug("SetSummaryAndDescription: Navigating to: " + e.Uri?.ToString());
            }
            // Detached so later navigations, such as the form submit, do not fill the page again.
            webView1.NavigationCompleted -= SetSummaryAndDescription;

            try
            {

                // SerializeObject turns the value into a JavaScript string literal with quotes,
                // backslashes and line breaks escaped, so text containing a quote or a line break
                // cannot end the script early.
                String script = string.Format("document.getElementById('description').value = {0};",
                    JsonConvert.SerializeObject(_fields.Description));
                await webView1.InvokeScriptAsync("eval", new string[] { script });

                script = string.Format("document.getElementById('summary').value = {0};",
                    JsonConvert.SerializeObject(_fields.Summary));
                await webView1.InvokeScriptAsync("eval", new string[] { script });

                // SetCustomfields catches its errors per field; being async void, its failures
                // would not reach the catch below.
                SetCustomfields();
            }
            catch (Exception error)
            {
                // A script error here, for instance when the page has no description element,
                // sends Cloud to the sign-in flow and Server to a single reopen.
                _logger.Debug("Could not set summary and description: " + error.Message);
                if (_userProperties.getJiraDeploymentType(_index).Equals(Constants.DEPLOYMENT_TYPE_CLOUD))
                {
                    if (_logging) { _logger.Debug("SetSummaryAndDescription: Go to Cloud Login Page"); }
                    OpenJiraCloudLoginPage();
                }
                else {
                    if (_logging) { _logger.Debug("SetSummaryAndDescription: Reload Create Issue Dialog"); }
                    ReloadCreateIssueDialogOnce("SetSummaryAndDescription");
                }
            }
        }

        private void OpenJiraCloudLoginPage()
        {
            webView1.Visible = false;
            webView1.NavigationCompleted += LoginToJiraCloud;
            Uri jiraCloudLoginUri = new Uri("https://id.atlassian.com/login?email=" + Uri.EscapeDataString(_jiraUsername ?? string.Empty));
            webView1.Navigate(jiraCloudLoginUri);
        }

        /// <summary>
        /// Runs when the sign-in page has loaded, then waits 2 s before the first click so the page
        /// can finish its own setup.
        /// </summary>
        private void LoginToJiraCloud(object sender, WebViewControlNavigationCompletedEventArgs e)
        {
            webView1.NavigationCompleted -= LoginToJiraCloud;
            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Tick += new EventHandler(DispatcherTimerClickLoginFirstTime);
            _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN);
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// Tries two buttons independently: clicking 'login-submit' submits the email and schedules
        /// the password step, while clicking 'continue' covers a page offering that button. If both
        /// clicks throw, neither element exists and the browser is shown for manual sign-in.
        /// </summary>
        private async void DispatcherTimerClickLoginFirstTime(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= new EventHandler(DispatcherTimerClickLoginFirstTime);
            // Counts failed clicks out of two; 2 means neither element was found.
            int errorCount = 0;
            try
            {
                String script = "document.getElementById('login-submit').click();";
                await webView1.InvokeScriptAsync("eval", new string[] { script });

                _dispatcherTimer = new DispatcherTimer();
                _dispatcherTimer.Tick += new EventHandler(DispatcherTimerEnterPassword);
                _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN);
                _dispatcherTimer.Start();
            }
            catch
            {
                errorCount++;
            }

            try
            {
                // Attached before the click so a navigation it causes is seen; it stays attached
                // even if the click fails.
                webView1.NavigationCompleted += WaitForCloudLoginCompleted;
                String script = "document.getElementById('continue').click();";
                await webView1.InvokeScriptAsync("eval", new string[] { script });

            }
            catch
            {
                errorCount++;
            }

            if (errorCount == 2)
            {
                webView1.Visible = true;
            }
        }

        /// <summary>
        /// Writes the configured password into the 'password' field as a JSON-escaped literal, then
        /// schedules the second submit click.
        /// </summary>
        private async void DispatcherTimerEnterPassword(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= DispatcherTimerEnterPassword;
            try
            {
                String script = string.Format("document.getElementById('password').value = {0};",
                    JsonConvert.SerializeObject(_jiraPassword));
                await webView1.InvokeScriptAsync("eval", new string[] { script });

                // Reuses the timer object created after the first click, with a 1 s interval.
                _dispatcherTimer.Tick += new EventHandler(DispatcherTimerClickLoginSecondTime);
                _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN / 2);
                _dispatcherTimer.Start();
            }
            catch
            {
                // No password field: the page is shown so the user can sign in by hand, as when
                // neither button was found.
                webView1.Visible = true;
            }
        }

        /// <summary>
        /// Clicks submit again to send the password; a failed click is ignored because the failure
        /// check below still runs.
        /// </summary>
        private async void DispatcherTimerClickLoginSecondTime(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= DispatcherTimerClickLoginSecondTime;
            try
            {
                String script = "document.getElementById('login-submit').click();";
                await webView1.InvokeScriptAsync("eval", new string[] { script });
            }
            catch
            {
                //do nothing
            }

            // Login success is detected by navigation. The 6 s timer below reports failure if that
            // navigation never reaches the site. Detached first, as the first click may have
            // attached it already.
            webView1.NavigationCompleted -= WaitForCloudLoginCompleted;
            webView1.NavigationCompleted += WaitForCloudLoginCompleted;

            _dispatcherTimer.Tick += new EventHandler(DispatcherTimerCheckForCloudLoginFailure);
            // 2 × 3 = 6 s; WaitForCloudLoginCompleted uses this interval to tell the failure check
            // apart from the earlier steps.
            _dispatcherTimer.Interval = TimeSpan.FromSeconds(DISPATCHER_TIMESPAN * 3);
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// After 6 s, sign-in counts as failed when the current page is not under the Jira URL; the
        /// page URL is lower-cased because _jiraUrl is, so a mixed-case address still matches. If
        /// the page is on the Jira site, nothing happens here.
        /// </summary>
        private void DispatcherTimerCheckForCloudLoginFailure(object sender, EventArgs e)
        {
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= DispatcherTimerCheckForCloudLoginFailure;
            if (!webView1.Source.AbsoluteUri.ToLower().StartsWith(_jiraUrl))
            {
                if (_logging) { _logger.Debug("CheckForCloudLoginIssues: Could not login to Jira Cloud."); }
                MessageBox.Show(_resMan.GetString("cloudWebLoginFailed"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                CleanupAndClose();
            }
        }

        private void WaitForCloudLoginCompleted(object sender, WebViewControlNavigationCompletedEventArgs e)
        {
            // Cancels the pending failure check, since a navigation has happened. Only the failure
            // check runs on the six-second interval, so the password steps before it keep their
            // timer.
            if (_dispatcherTimer != null && _dispatcherTimer.Interval == TimeSpan.FromSeconds(DISPATCHER_TIMESPAN * 3))
            {
                _dispatcherTimer.Stop();
                _dispatcherTimer.Tick -= DispatcherTimerCheckForCloudLoginFailure;
            }

            // Case-sensitive, unlike the failure check.
            if (webView1.Source.AbsoluteUri.StartsWith("https://start.atlassian"))
            {
                if (_logging) { _logger.Debug("WaitForCloudLoginCompleted: Jira Cloud Login completed"); }
                webView1.NavigationCompleted -= WaitForCloudLoginCompleted;
                webView1.Stop();
                OpenCreateIssueDialog();
            }

        }

        /// <summary>
        /// The flag is set before reopening, so a second failure from the reopened page does not
        /// reopen again; the log line is written on every call.
        /// </summary>
        private void ReloadCreateIssueDialogOnce(String methodName)
        {
            if (!_reloadedCreateIssueDialog)
            {
                _reloadedCreateIssueDialog = true;
                OpenCreateIssueDialog();
            }
            if (_logging) { _logger.Debug(methodName + ": Could not set description. Probably CreateIssue page could not be displayed (SSL issue, Jira license, ...)"); }
        }

        /// <summary>
        /// Writes each custom field into the element with its id; each field has its own try, so a
        /// missing element skips only that field. Afterwards it optionally assigns the issue to the
        /// user, trims the page, shows it and starts watching for the submit.
        /// </summary>
        private async void SetCustomfields()
        {
            if (_logging) { _logger.Debug("SetCustomsfields: Set customfields"); }
            foreach (RemoteClient.CustomField customField in _fields.CustomField)
            {
                try
                {

                    // Only the configured copy-date field with a non-empty value is converted;
                    // every other field is written as a JSON-escaped string.
                    if (customField.Id.Equals(_userProperties.getCopyDateToCFDate(_index)) && !string.IsNullOrEmpty(customField.Value))
                    {
                        if (_logging) { _logger.Debug("SetCustomsfields: Setting copy date customfield " + customField.Id); }
                        // Inserts a colon before the last two characters so the offset matches
                        // zzz: "…07.000+0100" becomes "…07.000+01:00".
                        string jiraDateTimeString = customField.Value.Insert(customField.Value.Length - 2, ":");
                        string jiraDateTimeFormat = "yyyy-MM-ddTHH\\:mm\\:ss.fffzzz";
                        string datePickerFormat = GetDatePickerFormat();
                        // The page pattern uses "a" for AM/PM where .NET uses "tt"; every "a" in
                        // the pattern is replaced.
                        datePickerFormat = datePickerFormat.Replace("a", "tt");
                        // Because the input carries an offset, ParseExact returns the time
                        // converted to the machine's local time zone, which is what gets
                        // displayed.
                        DateTime dateValue = DateTime.ParseExact(jiraDateTimeString, jiraDateTimeFormat, CultureInfo.InvariantCulture);
                        // The invariant culture gives English month abbreviations and AM/PM
                        // markers whatever the machine culture.
                        string script = string.Format("document.getElementById('{0}').value = '{1}';",
                        customField.Id, dateValue.ToString(datePickerFormat, CultureInfo.InvariantCulture));
                        await webView1.InvokeScriptAsync("eval", new string[] { script });
                    }
                    else
                    {
                        if (_logging) { _logger.Debug("SetSummaryAndCustomsfields: Setting customfield " + customField.Id); }
                        String script = string.Format("document.getElementById('{0}').value = {1};",
                            customField.Id, JsonConvert.SerializeObject(customField.Value));
                        await webView1.InvokeScriptAsync("eval", new string[] { script });
                    }
                }
                catch
                {
                    if (_logging) { _logger.Debug("SetSummaryAndCustomsfields: Could not set field with ID " + customField.Id); }
                }
            }

            // Clicks the page's assign-to-me link when the caller asked for it; a missing link is
            // ignored.
            if (_assignToUser)
            {
                try
                {
                    String script = "document.getElementById('assign-to-me-trigger').click();";
                    await webView1.InvokeScriptAsync("eval", new string[] { script });
                }
                catch
                {
                    //do nothing
                }
            }

            // Trims the page to the form and shows the browser; in debug mode nothing is hidden.
            HideContent();
            webView1.Visible = true;
            //make sure page is fully displayed
            webView1.Parent.Width = webView1.Parent.Width++;

            // From here the next navigation is taken as the result of submitting the form.
            webView1.NavigationStarting += CheckPageAfterFormSubmit;
        }

        /// <summary>
        /// Hides the browser so an untrimmed page is not seen, then sorts the navigation by URL.
        /// Staying on /secure/CreateIssue means the form came back, so handlers are reattached to
        /// re-trim it and watch the next submit. A /browse/ URL means the issue exists: for
        /// {url}/browse/ABC-12, "ABC-12" goes to the owner. Anything else closes the window.
        /// </summary>
        private void CheckPageAfterFormSubmit(object sender, WebViewControlNavigationStartingEventArgs  e)
        {
            webView1.NavigationStarting -= CheckPageAfterFormSubmit;
            if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: " + e.Uri?.ToString()); }
            webView1.Visible = false;
            string currentUri = e.Uri.AbsoluteUri;
            if (currentUri.StartsWith(_jiraUrl + "/secure/CreateIssue", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: URL starts with /secure/CreateIssue"); }
                //If we are still on the create issue page, the create issue form has 
                //probably produced an error and we have to hide the UI again
                HideContent();

                webView1.NavigationCompleted += HideContentAfterStayingOnPage;
                webView1.NavigationStarting += CheckPageAfterFormSubmit;
            }
            else if (currentUri.StartsWith(_jiraUrl + "/browse/", StringComparison.OrdinalIgnoreCase))
            {
                if (_logging) { _logger.Debug("CheckPageAfterFormSubmit: URL starts with /browse, close window and cleanup"); }
                NotifyCreateIssueDialogAboutIssueCreation(currentUri.Split('/').Last());
                CleanupAndClose();
            } else
            {
                if (_logging) { _logger.Debug("CheckCurrentPage: URL is " + currentUri + ", closing window and cleanup"); }
                CleanupAndClose();
            }
        }

        /// <summary>
        /// Once the returned form has loaded, trims it and shows the browser again.
        /// </summary>
        private void HideContentAfterStayingOnPage(object sender, WebViewControlNavigationCompletedEventArgs e)
        {
            webView1.NavigationCompleted -= HideContentAfterStayingOnPage;
            HideContent();
            webView1.Visible = true;
        }

        /// <summary>
        /// Reads the date pattern from the page's ajs-date-complete meta tag with a blocking script
        /// call; if the script throws or yields null or an empty string, DEFAULT_DATE_PICKER_FORMAT
        /// is used.
        /// </summary>
        private string GetDatePickerFormat()
        {
          
            string format = null;

            try
            {
                string script = "document.head.querySelector(\"meta[name='ajs-date-complete'][content]\").content;";
                format = webView1.InvokeScript("eval", new string[] { script });

            }
            catch
            {
                format = Constants.DEFAULT_DATE_PICKER_FORMAT;
            }
            if (string.IsNullOrEmpty(format))
            {
                format = Constants.DEFAULT_DATE_PICKER_FORMAT;
            }
            return format;
        }

        /// <summary>
        /// Uses the page's own jQuery. Hiding the siblings of every ancestor of #issue-create
        /// leaves only the form's branch visible; popups and help links are hidden, and the minimum
        /// width and top border are removed so the form fits the window. Script errors are ignored,
        /// and debug mode skips all of it.
        /// </summary>
        private async void HideContent()
        {
            if (!_debug)
            {
                try
                {
                    String script = @"jQuery('#issue-create').parents().siblings().hide();
                                            jQuery('.popup-trigger').hide();
                                            jQuery('.help-lnk').hide();
                                            jQuery('.issue-picker-popup').hide();
                                            jQuery('body').css({'min-width':'0px'});
                                            jQuery('#page-body > #content').css({ 'border-top':'0px'});";
                    await webView1.InvokeScriptAsync("eval", new string[] { script });
                }
                catch
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Casts Owner to CreateIssueDialog, so this window must be shown with that dialog as its
        /// owner.
        /// </summary>
        private void NotifyCreateIssueDialogAboutIssueCreation(string issueLink)
        {
            ((CreateIssueDialog)Owner).AddAttachmentsAfterIssueCreation(issueLink);
        }

        /// <summary>
        /// Stops any loading, hides the window and then closes it.
        /// </summary>
        private void CleanupAndClose()
        {
            webView1.Stop();
            base.Hide();
            this.Close();
        }
    }
}
