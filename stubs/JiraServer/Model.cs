// Stand-in for Jira (Server/Data Center and Cloud REST API v2) used by the add-in's example and tests.
using System.Collections.Generic;

namespace JiraServer
{
    /// <summary>
    /// Plain records that seed and hold the stub's state. JiraData lists users, projects, issue
    /// types, statuses, fields, JEMH profiles and seed issues. StubIssue is what Jql filters and
    /// sorts. The deployment type and version default to fixed values, not to those a running Jira
    /// server would report.
    /// </summary>
    public class JiraData
    {
        public string DeploymentType { get; set; } = "Server";
        public string Version { get; set; } = "8.20.0";
        public List<JiraUser> Users { get; set; } = new List<JiraUser>();
        public List<JiraProject> Projects { get; set; } = new List<JiraProject>();
        public List<JiraIssueType> IssueTypes { get; set; } = new List<JiraIssueType>();
        public List<JiraStatus> Statuses { get; set; } = new List<JiraStatus>();
        public List<JiraField> Fields { get; set; } = new List<JiraField>();
        public List<string> CreateFields { get; set; } = new List<string>();
        public List<JemhProfile> JemhProfiles { get; set; } = new List<JemhProfile>();
        public List<IssueSeed> Issues { get; set; } = new List<IssueSeed>();
    }

    public class JiraUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string ApiToken { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string AccountId { get; set; }
    }

    public class JiraProject { public string Id { get; set; } public string Key { get; set; } public string Name { get; set; } }
    public class JiraIssueType { public string Id { get; set; } public string Name { get; set; } public bool Subtask { get; set; } }
    public class JiraStatus { public string Id { get; set; } public string Name { get; set; } }
    public class JiraField { public string Id { get; set; } public string Name { get; set; } public bool Custom { get; set; } public FieldSchema Schema { get; set; } }
    public class FieldSchema { public string Type { get; set; } }
    public class JemhProfile { public int Id { get; set; } public string Name { get; set; } }
    public class IssueSeed { public string Key { get; set; } public string Summary { get; set; } public string Description { get; set; } public string Status { get; set; } public string Issuetype { get; set; } public string Assignee { get; set; } }

    public class StubIssue
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string ProjectKey { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string StatusId { get; set; }
        public string IssueTypeId { get; set; }
        public string Assignee { get; set; }
        public Dictionary<string, object> CustomFields { get; } = new Dictionary<string, object>();
        public List<StubComment> Comments { get; } = new List<StubComment>();
        public List<StubAttachment> Attachments { get; } = new List<StubAttachment>();
        public int Number => int.Parse(Key.Substring(Key.LastIndexOf('-') + 1));
    }

    public class StubComment { public string Id { get; set; } public string Body { get; set; } public string Author { get; set; } }
    public class StubAttachment { public string Id { get; set; } public string FileName { get; set; } public byte[] Content { get; set; } }
}
