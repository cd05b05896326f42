using System;
using System.Resources;
using System.Windows.Forms;
using outlook2jira.RemoteClient;

namespace outlook2jira
{
    /// <summary>
    /// Asks the profile's Jira for the add-in's licence. Without a licence, or when Jira can't be
    /// asked, the user is told why and the action stops.
    /// </summary>
    internal class LicenseManager
    {
        private readonly int _index;
        private readonly ResourceManager _resMan = new ResourceManager("outlook2jira.WinFormStrings", System.Reflection.Assembly.GetExecutingAssembly());

        public LicenseManager(int index)
        {
            _index = index;
        }

        public bool IsLicenseValid()
        {
            JiraLicense license;
            try
            {
                license = new JiraRestClient(_index).GetLicense();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(_resMan.GetString("licenseCheckFailed"), ex.Message), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (license == null || string.IsNullOrEmpty(license.LicenseInfo) || license.LicenseInfo.Equals(Constants.LICENSE_INFO_NO_LICENSE))
            {
                string appVersion = string.IsNullOrEmpty(license?.AppVersion) ? Constants.APP_VERSION_NOT_AVAILABLE : license.AppVersion;
                MessageBox.Show(string.Format(_resMan.GetString("licenseNotValid"), appVersion), _resMan.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
