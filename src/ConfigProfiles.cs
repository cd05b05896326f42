using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using outlook2jira.Settings;

namespace outlook2jira
{
    /// <summary>
    /// The add-in's settings: the list of Jira profiles, with buttons to add one, edit the
    /// selected one and open its advanced settings.
    /// </summary>
    public class ConfigProfiles : Form
    {
        private readonly DataGridView dgvProfiles = new DataGridView();

        public ConfigProfiles()
        {
            Text = "Jira profiles";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = SystemColors.Window;

            dgvProfiles.Location = new Point(12, 12);
            dgvProfiles.Size = new Size(536, 240);
            dgvProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvProfiles.ReadOnly = true;
            dgvProfiles.AllowUserToAddRows = false;
            dgvProfiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProfiles.MultiSelect = false;
            dgvProfiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(dgvProfiles);

            AddButton("New profile", 12, (s, e) => new ConfigLogin(updateDatagridView).ShowDialog(this));
            AddButton("Edit", 132, (s, e) => OpenForSelectedProfile(index => new ConfigLogin(index, updateDatagridView)));
            AddButton("Advanced settings", 252, (s, e) => OpenForSelectedProfile(index => new ConfigAdvanced(index, updateDatagridView)));
            updateDatagridView();
        }

        private void AddButton(string text, int left, EventHandler onClick)
        {
            var button = new Button { Text = text, Location = new Point(left, 262), Size = new Size(114, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += onClick;
            Controls.Add(button);
        }

        private void OpenForSelectedProfile(Func<int, Form> createForm)
        {
            if (dgvProfiles.CurrentRow != null)
            {
                Form form = createForm(dgvProfiles.CurrentRow.Index);
                // ConfigAdvanced disposes itself when the connection settings are incomplete.
                if (!form.IsDisposed)
                {
                    form.ShowDialog(this);
                }
            }
        }

        private void updateDatagridView()
        {
            dgvProfiles.DataSource = O2JSettings.Settings.Servers.Select(x => new { Profile = x.Name, x.Url, Deployment = x.DeploymentType }).ToList();
        }
    }
}
