/*
 * Shows a dialog that creates a new server connection profile or edits an existing one in the
 * shared O2JSettings instance, depending on which constructor is used. The edit constructor fills
 * the inputs from the settings at the given index, and CustomInitializeComponent then sets whether
 * the API-token input is enabled and turns Save off. The test button asks a JiraRestClient for
 * user and server info and caches the server info, which Save later reads to record the version
 * and deployment type. Save checks the inputs, adds a new Server entry or calls the per-field
 * setters, persists the settings, calls the refresh callback and closes the form.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using outlook2jira.RemoteClient;
using outlook2jira.Settings;

namespace outlook2jira
{
    public class ConfigLogin : System.Windows.Forms.Form
    {
        #region Fields

        /// <summary>
        /// Looks up localized dialog texts such as "loginFailed" and "error" by key from the
        /// WinFormStrings resources of this assembly.
        /// </summary>
        private readonly System.Resources.ResourceManager _resMan = new System.Resources.ResourceManager("outlook2jira.WinFormStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// _userProperties is static, so it is already set when this instance initializer runs,
        /// even though it is declared further down.
        /// </summary>
        private bool _debug = _userProperties.isDebug();
        /// <summary>
        /// Callback that refreshes the caller's profile list; only the constructors that take it
        /// set it, and the parameterless one leaves it null.
        /// </summary>
        private readonly System.Action _updateDatagridView;
        private static O2JSettings _userProperties = O2JSettings.Settings;
        /// <summary>
        /// Being readonly, the mode is fixed at construction, and Save branches on it to either
        /// append or update.
        /// </summary>
        private readonly int _index = -1; // mode: -1 new, 0..n edit

        /// <summary>
        /// Result of the last successful connection test; null until then and reset at the start of
        /// each test, so Save falls back to the checkbox when no test succeeded.
        /// </summary>
        private ServerInfo _serverInfo;

        #endregion Fields

        #region Constructor methods

        /// <summary>
        /// Builds the form with no refresh callback, in new-profile mode because _index keeps -1.
        /// </summary>
        public ConfigLogin()
        {
            this.InitializeComponent();
            this.CustomInitializeComponent();
        }

        public ConfigLogin(Action updateDatagridView)
        {
            this.InitializeComponent();
            this.CustomInitializeComponent();
            this._updateDatagridView = updateDatagridView;

            // A gray fore color marks the text as the sample URL, and textBoxJiraUrl_Click clears
            // the box only while it is gray.
            if (string.IsNullOrEmpty(this.textBoxJiraUrl.Text))
            {
                this.textBoxJiraUrl.ForeColor = Color.Gray;
                this.textBoxJiraUrl.Text = "https://jira.server.com:8080";
            }
        }

        public ConfigLogin(int index, Action updateDatagridView)
        {
            this.InitializeComponent();
            // Assigning the inputs below fires the TextChanged handlers wired by the designer, and
            // setting Checked fires checkBoxJiraCloud_CheckedChanged, which adjusts the username
            // label and the token box.
            this._index = index;
            this._updateDatagridView = updateDatagridView;
            this.textBoxProfileName.Text = _userProperties.getProfileName(this._index);
            this.textBoxJiraUrl.Text = _userProperties.getJiraUrl(this._index);
            this.textBoxUsername.Text = _userProperties.getJiraUsername(this._index);
            this.textBoxPassword.Text = _userProperties.getJiraPassword(this._index);
            this.textBoxApiToken.Text = _userProperties.getJiraApiToken(this._index);
            this.checkBoxJiraCloud.Checked = _userProperties.isJiraCloud(this._index);

            // This runs after the fields are loaded so that the token box follows the stored cloud
            // flag, Save ends up disabled until the user edits something, and the URL TextChanged
            // hook is attached only after the stored URL was assigned.
            this.CustomInitializeComponent();
        }
        #endregion Constructor methods

        #region event methods

        /// <summary>
        /// The token input starts disabled unless cloud is checked, the caret goes to the end of
        /// the URL, and Save starts off.
        /// </summary>
        private void CustomInitializeComponent()
        {
            if (!this.checkBoxJiraCloud.Checked)
            {
                this.labelApiToken.Enabled = false;
                this.textBoxApiToken.Enabled = false;
            }

            this.textBoxJiraUrl.Select(this.textBoxJiraUrl.TextLength, 0);
            this.textBoxJiraUrl.TextChanged += this.textBoxJiraUrl_TextChanged;
            this.buttonSave.Enabled = false;
        }

        private void button_testConnection_Click(object sender, EventArgs e)
        {
            // Nothing happens when the username is empty or whitespace.
            if (!string.IsNullOrEmpty(this.textBoxUsername.Text.Trim()))
            {
                _serverInfo = null;

                JiraUser jiraUser = null;
                try
                {
                    IJiraRemoteClient jiraRemoteClient = new JiraRestClient(true, this.textBoxJiraUrl.Text.Trim());

                    string passwordOrApiToken;

                    // Cloud profiles authenticate with the API token and skip the user lookup, so
                    // jiraUser stays null and the cloud success message uses the typed username
                    // instead.
                    if (this.checkBoxJiraCloud.Checked)
                    {
                        passwordOrApiToken = this.textBoxApiToken.Text.Trim();
                    }
                    else
                    {
                        passwordOrApiToken = this.textBoxPassword.Text.Trim();
                        // Server profiles use the password and first fetch the user, whose display
                        // name and email address fill the success message.
                        jiraUser = jiraRemoteClient.GetUser(this.textBoxUsername.Text.Trim(), passwordOrApiToken, this.textBoxJiraUrl.Text.Trim());
                    }

                    this._serverInfo = jiraRemoteClient.GetServerInfo(this.textBoxUsername.Text.Trim(), passwordOrApiToken, this.textBoxJiraUrl.Text.Trim());

                    // Reached only when every client call returned without throwing.
                    this.buttonSave.Enabled = true;
                }
                catch (Exception ex)
                {
                    // Any exception from the client shows "loginFailed" filled with the username
                    // and the exception message; _serverInfo then stays null, so no success
                    // message follows.
                    System.Windows.Forms.MessageBox.Show(string.Format(_resMan.GetString("loginFailed"), this.textBoxUsername.Text.Trim(), ex.Message),
                        _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (this._serverInfo != null)
                {
                    string msg;
                    if (this.checkBoxJiraCloud.Checked)
                    {
                        msg = string.Format(_resMan.GetString("loginSuccessfulCloud"), this.textBoxUsername.Text.Trim());
                    }
                    else
                    {
                        msg = string.Format(_resMan.GetString("loginSuccessful"), jiraUser.DisplayName, jiraUser.EmailAddress);
                    }

                    MessageBox.Show(msg,
                      _resMan.GetString("testConnection"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string url = this.textBoxJiraUrl.Text.Trim();

            if (url != "" && url.EndsWith("/"))
            {
                url = url.Remove(url.Length - 1, 1);
            }
            // The checks run in this order, and the first one that fails shows its message and
            // returns without saving anything.
            if (string.IsNullOrEmpty(this.textBoxProfileName.Text.Trim()))
            {
                _ = System.Windows.Forms.MessageBox.Show(_resMan.GetString("profileNameNeedToBeAdded"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Cloud URLs must start with "https", compared case-insensitively; an empty URL passes
            // this check and the next one.
            if (this.checkBoxJiraCloud.Checked && !string.IsNullOrEmpty(this.textBoxJiraUrl.Text.Trim()) && !this.textBoxJiraUrl.Text.Trim().ToLower().StartsWith("https"))
            {
                _ = System.Windows.Forms.MessageBox.Show(_resMan.GetString("useHttpsForJiraCloud"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // "https" also starts with "http", so both schemes pass; for example "jira.local"
            // fails here.
            if (!string.IsNullOrEmpty(this.textBoxJiraUrl.Text.Trim()) && !this.textBoxJiraUrl.Text.Trim().ToLower().StartsWith("http"))
            {
                _ = System.Windows.Forms.MessageBox.Show(_resMan.GetString("urlNeedsToStartWithHttp"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (this.checkBoxJiraCloud.Checked && string.IsNullOrEmpty(this.textBoxApiToken.Text.Trim()))
            {
                _ = System.Windows.Forms.MessageBox.Show(_resMan.GetString("apiTokenNeedToBeAdded"), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // When no connection test succeeded, the version stays empty and the deployment type
            // comes from the checkbox.
            var version = "";
            var deploymentType = Constants.DEPLOYMENT_TYPE_SERVER;
            if (this._serverInfo != null)
            {
                version = this._serverInfo.Version;
                // The server-reported type wins over the checkbox: any value containing "cloud" in
                // any case maps to the cloud constant, and everything else maps to server.
                deploymentType = (this._serverInfo.DeploymentType.ToLower().Contains("cloud") ? Constants.DEPLOYMENT_TYPE_CLOUD : Constants.DEPLOYMENT_TYPE_SERVER);
            }
            else
            {
                deploymentType = (this.checkBoxJiraCloud.Checked ? Constants.DEPLOYMENT_TYPE_CLOUD : Constants.DEPLOYMENT_TYPE_SERVER);
            }

            if (this._index == -1)
            {
                // A new profile stores username, password and token as UTF-8 bytes run through
                // TextUtils.Protect, then Base64 encoded so they fit a text setting.
                string username = System.Convert.ToBase64String(TextUtils.Protect(System.Text.Encoding.UTF8.GetBytes(this.textBoxUsername.Text.Trim())));
                // The password is protected even when cloud is checked, while the token is
                // protected only for cloud and otherwise stays empty.
                string password = System.Convert.ToBase64String(TextUtils.Protect(System.Text.Encoding.UTF8.GetBytes(this.textBoxPassword.Text.Trim())));
                string apiToken = string.Empty;
                if (this.checkBoxJiraCloud.Checked)
                {
                    apiToken = System.Convert.ToBase64String(TextUtils.Protect(System.Text.Encoding.UTF8.GetBytes(this.textBoxApiToken.Text.Trim())));
                }
                Server server = new Server
                {
                    Name = this.textBoxProfileName.Text,
                    Url = url,
                    Credentials = new Credentials
                    {
                        Username = username,
                        Password = password,
                        ApiToken = apiToken
                    },
                    IsJiraCloud = this.checkBoxJiraCloud.Checked,
                    JiraVersion = version,
                    DeploymentType = deploymentType
                };
                // Appending places the new profile at the end of the Servers list.
                _userProperties.Servers.Add(server);
                this._updateDatagridView();
            }
            else
            {
                // Edit mode writes each field through the index setters with the trimmed texts,
                // while the profile name is stored untrimmed in both branches.
                _userProperties.setProfileName(this.textBoxProfileName.Text, this._index);
                _userProperties.setJiraUrl(url, this._index);
                _userProperties.setJiraUsername(this.textBoxUsername.Text.Trim(), this._index);
                _userProperties.setJiraPassword(this.textBoxPassword.Text.Trim(), this._index);
                _userProperties.setJiraApiToken(this.textBoxApiToken.Text.Trim(), this._index);
                _userProperties.setJiraCloud(this.checkBoxJiraCloud.Checked, this._index);
                _userProperties.setJiraVersion(version, this._index);
                _userProperties.setJiraDeploymentType(deploymentType, this._index);
            }
            // Both branches persist the settings before the refresh callback runs and the window
            // closes.
            _userProperties.Save();
            this._updateDatagridView();

            this.closeWindow();
        }

        private void inputControls_TextChanged(object sender, EventArgs e)
        {
            // Any edit turns Save back on, whether or not a connection test ran.
            this.buttonSave.Enabled = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.closeWindow();
        }

        private void closeWindow()
        {
            this.Close();
        }

        private void textBoxJiraUrl_Click(object sender, EventArgs e)
        {
            // The sample is cleared only once, because the fore color turns black afterwards and
            // later clicks keep the typed text.
            if (this.textBoxJiraUrl.ForeColor == Color.Gray)
            {
                this.textBoxJiraUrl.Clear();
                this.textBoxJiraUrl.ForeColor = Color.Black;
            }
        }

        private void textBoxJiraUrl_TextChanged(object sender, EventArgs e)
        {
            // Reuses the click logic so that typing into the box while it is gray also clears it,
            // and then enables Save.
            this.textBoxJiraUrl_Click(sender, e);
            this.inputControls_TextChanged(sender, e);
        }

        private void checkBoxJiraCloud_CheckedChanged(object sender, EventArgs e)
        {
            // For cloud, the username label becomes the bold "emailAddress" text and the token
            // input is enabled; unchecking reverses both.
            if (this.checkBoxJiraCloud.Checked)
            {
                this.labelApiToken.Enabled = true;
                this.textBoxApiToken.Enabled = true;
                this.labelUsername.Text = this._resMan.GetString("emailAddress");
                this.labelUsername.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            }
            else
            {
                this.labelApiToken.Enabled = false;
                this.textBoxApiToken.Enabled = false;
                this.labelUsername.Text = this._resMan.GetString("username");
                this.labelUsername.Font = new Font(Control.DefaultFont, FontStyle.Regular);
            }
            this.inputControls_TextChanged(sender, e);
        }
        #endregion event methods
        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1 and is disposed only on an explicit Dispose, not on the
            // finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigLogin));
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelJiraUrl = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxJiraUrl = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelApiToken = new System.Windows.Forms.Label();
            this.checkBoxJiraCloud = new System.Windows.Forms.CheckBox();
            this.textBoxApiToken = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBoxProfileName = new System.Windows.Forms.TextBox();
            this.labelProfileName = new System.Windows.Forms.Label();
            this.button_testConnection = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.toolTip1.SetToolTip(this.textBoxPassword, resources.GetString("textBoxPassword.ToolTip"));
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.inputControls_TextChanged);
            // 
            // labelJiraUrl
            // 
            resources.ApplyResources(this.labelJiraUrl, "labelJiraUrl");
            this.labelJiraUrl.Name = "labelJiraUrl";
            this.toolTip1.SetToolTip(this.labelJiraUrl, resources.GetString("labelJiraUrl.ToolTip"));
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            this.toolTip1.SetToolTip(this.labelPassword, resources.GetString("labelPassword.ToolTip"));
            // 
            // textBoxJiraUrl
            // 
            resources.ApplyResources(this.textBoxJiraUrl, "textBoxJiraUrl");
            this.textBoxJiraUrl.Name = "textBoxJiraUrl";
            this.toolTip1.SetToolTip(this.textBoxJiraUrl, resources.GetString("textBoxJiraUrl.ToolTip"));
            this.textBoxJiraUrl.Click += new System.EventHandler(this.textBoxJiraUrl_Click);
            // 
            // textBoxUsername
            // 
            resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
            this.textBoxUsername.Name = "textBoxUsername";
            this.toolTip1.SetToolTip(this.textBoxUsername, resources.GetString("textBoxUsername.ToolTip"));
            this.textBoxUsername.TextChanged += new System.EventHandler(this.inputControls_TextChanged);
            // 
            // labelUsername
            // 
            resources.ApplyResources(this.labelUsername, "labelUsername");
            this.labelUsername.Name = "labelUsername";
            this.toolTip1.SetToolTip(this.labelUsername, resources.GetString("labelUsername.ToolTip"));
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.Image = global::outlook2jira.Properties.Resources.Close_16x;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.Image = global::outlook2jira.Properties.Resources.Save_16x;
            this.buttonSave.Name = "buttonSave";
            this.toolTip1.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelApiToken
            // 
            resources.ApplyResources(this.labelApiToken, "labelApiToken");
            this.labelApiToken.Name = "labelApiToken";
            this.toolTip1.SetToolTip(this.labelApiToken, resources.GetString("labelApiToken.ToolTip"));
            // 
            // checkBoxJiraCloud
            // 
            resources.ApplyResources(this.checkBoxJiraCloud, "checkBoxJiraCloud");
            this.checkBoxJiraCloud.Name = "checkBoxJiraCloud";
            this.toolTip1.SetToolTip(this.checkBoxJiraCloud, resources.GetString("checkBoxJiraCloud.ToolTip"));
            this.checkBoxJiraCloud.UseVisualStyleBackColor = true;
            this.checkBoxJiraCloud.CheckedChanged += new System.EventHandler(this.checkBoxJiraCloud_CheckedChanged);
            // 
            // textBoxApiToken
            // 
            resources.ApplyResources(this.textBoxApiToken, "textBoxApiToken");
            this.textBoxApiToken.Name = "textBoxApiToken";
            this.toolTip1.SetToolTip(this.textBoxApiToken, resources.GetString("textBoxApiToken.ToolTip"));
            this.textBoxApiToken.UseSystemPasswordChar = true;
            this.textBoxApiToken.TextChanged += new System.EventHandler(this.inputControls_TextChanged);
            // 
            // textBoxProfileName
            // 
            resources.ApplyResources(this.textBoxProfileName, "textBoxProfileName");
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.toolTip1.SetToolTip(this.textBoxProfileName, resources.GetString("textBoxProfileName.ToolTip"));
            this.textBoxProfileName.TextChanged += new System.EventHandler(this.inputControls_TextChanged);
            // 
            // labelProfileName
            // 
            resources.ApplyResources(this.labelProfileName, "labelProfileName");
            this.labelProfileName.Name = "labelProfileName";
            this.toolTip1.SetToolTip(this.labelProfileName, resources.GetString("labelProfileName.ToolTip"));
            // 
            // button_testConnection
            // 
            resources.ApplyResources(this.button_testConnection, "button_testConnection");
            this.button_testConnection.FlatAppearance.BorderSize = 0;
            this.button_testConnection.Image = global::outlook2jira.Properties.Resources.Connect_16x;
            this.button_testConnection.Name = "button_testConnection";
            this.toolTip1.SetToolTip(this.button_testConnection, resources.GetString("button_testConnection.ToolTip"));
            this.button_testConnection.UseVisualStyleBackColor = true;
            this.button_testConnection.Click += new System.EventHandler(this.button_testConnection_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button_testConnection);
            this.panel1.Controls.Add(this.textBoxApiToken);
            this.panel1.Controls.Add(this.checkBoxJiraCloud);
            this.panel1.Controls.Add(this.labelApiToken);
            this.panel1.Controls.Add(this.textBoxPassword);
            this.panel1.Controls.Add(this.labelPassword);
            this.panel1.Controls.Add(this.textBoxUsername);
            this.panel1.Controls.Add(this.labelUsername);
            this.panel1.Controls.Add(this.textBoxJiraUrl);
            this.panel1.Controls.Add(this.labelJiraUrl);
            this.panel1.Controls.Add(this.textBoxProfileName);
            this.panel1.Controls.Add(this.labelProfileName);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel1.Controls.Add(this.buttonSave);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.toolTip1.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConfigLogin";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for non-control components such as toolTip1, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_testConnection;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelJiraUrl;
        private System.Windows.Forms.Label labelPassword;
        /// <summary>
        /// Its Click handler is wired in InitializeComponent, but its TextChanged handler is
        /// attached in CustomInitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxJiraUrl;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelApiToken;
        private System.Windows.Forms.CheckBox checkBoxJiraCloud;
        private System.Windows.Forms.TextBox textBoxApiToken;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox textBoxProfileName;
        private System.Windows.Forms.Label labelProfileName;
        /// <summary>
        /// panel1 holds the input controls and the test button, and flowLayoutPanel1 holds Cancel
        /// and Save.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        #endregion Designer generated code
    }
}
