/*
 * Calls JiraRestClient for profile 0 directly against the test Jira and checks the effects on the
 * server through TestJira. It covers creating, commenting, attaching and JQL search, and reading
 * create metadata according to the server version. It also covers Cloud login with assignment by
 * account id, the turning of HTTP failures into O2JJiraRestException, and the licence check. Each
 * test starts with TestJira.ResetProfile, which can name a profile kind or a server version.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using outlook2jira.Exceptions;
using outlook2jira.RemoteClient;
using Xunit;

namespace outlook2jira.Tests
{
    public class JiraRestClientTests
    {
        [Fact]
        public void CreatesCommentsAttachesAndFindsAnIssue()
        {
            TestJira.ResetProfile();
            var client = new JiraRestClient(0);
            // The assignee is given by user name, and the custom field is expected to reach the
            // issue under the same id.
            var fields = new IssueFields { Summary = "Scanner jams", Description = "Paper jam on every page", Assignee = new JiraUser("jdoe") };
            fields.CustomField.Add(new CustomField("customfield_10100", "jane.customer@example.com"));

            // Project id 10000 is expected to be SUP, hence the key prefix checked below.
            string key = client.CreateIssue("10000", "1", fields).Key;
            client.AddComment(key, "Still jamming");
            // AddAttachment takes a path, so a real file is written to the temp folder; only its
            // file name is expected on the issue.
            string file = Path.Combine(Path.GetTempPath(), "scan.txt");
            File.WriteAllText(file, "page 1");
            client.AddAttachment(key, file);

            var issue = TestJira.Issue(key);
            Assert.StartsWith("SUP-", key);
            Assert.Equal("jdoe", issue.Assignee);
            Assert.Equal("jane.customer@example.com", issue.CustomFields["customfield_10100"]);
            Assert.Equal("Still jamming", Assert.Single(issue.Comments).Body);
            Assert.Equal("scan.txt", Assert.Single(issue.Attachments).FileName);
            // Only the issue created above is expected to match the wildcard summary term.
            Assert.Equal("Scanner jams", client.SearchByJql("project = SUP AND (summary ~ \"scanner*\") ORDER BY issuekey DESC").Issues.Single().Fields.Summary);
        }

        [Fact]
        public void ReadsCreateMetaExpandedBelow840AndPagedFrom840On()
        {
            // 8.3.0 is below 8.4.0, so the expanded createmeta calls are used, which return
            // projects, issue types and fields together.
            TestJira.ResetProfile(version: "8.3.0");
            var client = new JiraRestClient(0);
            Project support = client.GetProjectsAndIssueTypesByCreateMeta().Projects.Single(x => x.Key == "SUP");
            Assert.Contains(support.IssueTypes, x => x.Name == "Bug");
            Assert.Contains("customfield_10103", client.GetFieldsByCreateMeta("10000", "1").Projects[0].IssueTypes[0].Fields.Keys);

            // 8.20.0 counts as above 8.4.0 because the parts compare as numbers (20 > 4). The
            // paged createmeta calls per project and per issue type are therefore used, and
            // project 10000 is expected to have 4 issue types.
            TestJira.ResetProfile(version: "8.20.0");
            client = new JiraRestClient(0);
            Assert.Equal(4, client.GetCreateMetaIssuetypes("10000").Values.Count);
            Assert.Contains("customfield_10103", client.GetCreateMetaFields("10000", "1").Values.Select(x => x.FieldId));
        }

        [Fact]
        public void CloudAuthenticatesWithApiTokenAndAssignsByAccountId()
        {
            TestJira.ResetProfile("Cloud");
            var client = new JiraRestClient(0);
            JiraUser myself = client.GetMyself();

            // The assignee is passed as the account id from GetMyself, and the server is expected
            // to resolve it to the user jdoe.
            string key = client.CreateIssue("10001", "3", new IssueFields { Summary = "Cloud task", Assignee = new JiraUser(myself.AccountId) }).Key;

            Assert.Equal("5b10a2844c20165700ede21g", myself.AccountId);
            Assert.Equal("jdoe", TestJira.Issue(key).Assignee);
        }

        [Fact]
        public void JiraErrorsBecomeO2JJiraRestExceptionsNamingTheStatus()
        {
            TestJira.ResetProfile();
            var client = new JiraRestClient(0);

            // A query that begins with AND is invalid JQL and an empty comment body is refused;
            // both give BadRequest. A wrong password gives Unauthorized.
            Assert.Contains("BadRequest", Assert.Throws<O2JJiraRestException>(() => client.SearchByJql("AND status in (1)")).Message);
            Assert.Contains("BadRequest", Assert.Throws<O2JJiraRestException>(() => client.AddComment("SUP-1", "")).Message);
            Assert.Contains("Unauthorized", Assert.Throws<O2JJiraRestException>(() => client.GetServerInfo("jdoe", "wrong", TestJira.Jira.Url)).Message);
            // Port 1 on the loopback address is expected to have nothing listening. A failure to
            // connect, with no HTTP status at all, must still surface as O2JJiraRestException.
            Assert.Throws<O2JJiraRestException>(() => new JiraRestClient(true, "http://127.0.0.1:1").GetServerInfo("jdoe", "secret", "http://127.0.0.1:1"));
        }

        [Fact]
        public void LicenceIsRefusedAndTheUserIsTold()
        {
            TestJira.ResetProfile();
            using (var boxes = new MessageBoxes())
            {
                // The licence check must refuse and show exactly one message saying the licence is
                // not available.
                Assert.False(new LicenseManager(0).IsLicenseValid());
                Assert.Contains("not available", Assert.Single(boxes.Texts));
            }
        }
    }
}
