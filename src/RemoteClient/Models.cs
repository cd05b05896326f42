/*
 * Plain data classes that Newtonsoft.Json fills from Jira responses or that carry values for
 * requests, with no logic beyond a few display strings. Newtonsoft matches properties by name,
 * ignoring case, except where JsonProperty gives the JSON name. Collection properties start empty,
 * so a response that omits them leaves an empty collection instead of null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace outlook2jira.RemoteClient
{
    // The JSON shapes of Jira's REST API v2 that the add-in reads and sends.

    public class ServerInfo
    {
        public string BaseUrl { get; set; }
        public string Version { get; set; }
        public string DeploymentType { get; set; }
    }

    public class Project
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        [JsonProperty("issuetypes")]
        public List<IssueType> IssueTypes { get; set; } = new List<IssueType>();

        /// <summary>
        /// With no key only the name shows; Name "Support" and Key "SUP" give "Support (SUP)".
        /// </summary>
        public string Display => string.IsNullOrEmpty(Key) ? Name : Name + " (" + Key + ")";
    }

    public class IssueType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Subtask { get; set; }
        /// <summary>
        /// Starts empty, so an issue type read without field metadata has no entries instead of a
        /// null dictionary.
        /// </summary>
        public Dictionary<string, FieldMeta> Fields { get; set; } = new Dictionary<string, FieldMeta>();
    }

    public class FieldMeta
    {
        public string FieldId { get; set; }
        public string Name { get; set; }
        public bool Required { get; set; }
        public FieldSchema Schema { get; set; }
    }

    public class FieldSchema
    {
        public string Type { get; set; }
    }

    public class Status
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class Field
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Custom { get; set; }
        public FieldSchema Schema { get; set; }
    }

    /// <summary>
    /// Projects starts empty; each project holds its issue types, and each issue type holds its
    /// field metadata.
    /// </summary>
    public class CreateIssueMetaData
    {
        public List<Project> Projects { get; set; } = new List<Project>();
    }

    /// <summary>
    /// One page of the paged create-meta calls of Jira Server 8.4.0 and later.
    /// </summary>
    public class CreateMetaPage<T>
    {
        public int StartAt { get; set; }
        public int MaxResults { get; set; }
        public int Total { get; set; }
        /// <summary>
        /// Defaults to true, so a response without isLast is read as the final page.
        /// </summary>
        public bool IsLast { get; set; } = true;
        public List<T> Values { get; set; } = new List<T>();
    }

    public class JiraIssueFields
    {
        public string Summary { get; set; }
        public string Description { get; set; }
        public Status Status { get; set; }
        [JsonProperty("issuetype")]
        public IssueType IssueType { get; set; }
    }

    public class JiraIssue
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public JiraIssueFields Fields { get; set; }

        /// <summary>
        /// Fields may be null, and string concatenation then treats the summary as empty, so key
        /// "ABC-1" gives "ABC-1: ".
        /// </summary>
        public string Display => Key + ": " + Fields?.Summary;
    }

    public class JiraSearchResult
    {
        public int Total { get; set; }
        public List<JiraIssue> Issues { get; set; } = new List<JiraIssue>();
    }

    public class JiraComment
    {
        public string Id { get; set; }
        public string Body { get; set; }
    }

    public class JiraUser
    {
        /// <summary>
        /// Lets the object be created empty, as a deserializer does before setting properties one
        /// by one.
        /// </summary>
        public JiraUser()
        {
        }

        /// <summary>
        /// A Server user name or a Cloud account id, whichever the deployment identifies users by.
        /// </summary>
        public JiraUser(string nameOrAccountId)
        {
            // Both identifiers get the same string, so the caller doesn't have to know which one
            // the deployment reads.
            Name = nameOrAccountId;
            AccountId = nameOrAccountId;
        }

        public string Name { get; set; }
        public string AccountId { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
    }

    public class CustomField
    {
        /// <summary>
        /// Id and Value have no setters, so a pair cannot change after construction.
        /// </summary>
        public CustomField(string id, string value)
        {
            Id = id;
            Value = value;
        }

        public string Id { get; }
        public string Value { get; }
    }

    public class IssueFields
    {
        public string Summary { get; set; }
        public string Description { get; set; }
        public JiraUser Assignee { get; set; }
        /// <summary>
        /// Starts empty, so pairs can be added without a null check.
        /// </summary>
        public List<CustomField> CustomField { get; set; } = new List<CustomField>();
    }

    public class JEMHProfile
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Controls that show an object through ToString, such as combo boxes, display the
        /// profile's name.
        /// </summary>
        public override string ToString() => Name;
    }

    public class JiraLicense
    {
        public string LicenseInfo { get; set; }
        public string AppVersion { get; set; }
    }
}
