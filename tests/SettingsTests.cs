/*
 * Saves a profile through O2JSettings, reads the raw settings file to check that none of the
 * credential strings appear in it, then deserializes that same text with Json.NET and checks that
 * every value set on profile 0 reads back unchanged.
 */
using System.IO;
using Newtonsoft.Json;
using outlook2jira.Settings;
using Xunit;

namespace outlook2jira.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedProfileComesBackFromTheFileWithItsCredentialsProtected()
        {
            // ResetProfile leaves profile 0 with username "jdoe", password "secret" and token
            // "token123", which are the strings the asserts below look for.
            O2JSettings settings = TestJira.ResetProfile();
            settings.setHeaderInformation(true, 0);
            settings.setCustomIssueKeyPattern("SUP|DEV", 0);
            settings.setProjectMapping(new[] { new RegExProjectMapping { ProjectKey = "SUP", RegexPattern = "@example\\.com$" } }, 0);
            settings.Save();

            // The raw text is read rather than loaded through O2JSettings, so the check covers
            // what actually lands on disk.
            string stored = File.ReadAllText(O2JSettings.SettingsFile);
            Assert.DoesNotContain("jdoe", stored);
            Assert.DoesNotContain("secret", stored);
            Assert.DoesNotContain("token123", stored);

            O2JSettings readAgain = JsonConvert.DeserializeObject<O2JSettings>(stored);
            Assert.Equal(TestJira.Jira.Url, readAgain.getJiraUrl(0));
            Assert.Equal("jdoe", readAgain.getJiraUsername(0));
            Assert.Equal("secret", readAgain.getJiraPassword(0));
            Assert.Equal("token123", readAgain.getJiraApiToken(0));
            Assert.True(readAgain.isHeaderInformation(0));
            // This flag is never set in this test and is expected to read back false.
            Assert.False(readAgain.isDoNotAddSummary(0));
            Assert.Equal("SUP|DEV", readAgain.getCustomIssueKeyPattern(0));
            Assert.Equal("SUP", Assert.Single(readAgain.getProjectMapping(0)).ProjectKey);
        }
    }
}
