/*
 * Holds one profile's values as properties that Newtonsoft.Json reads and writes through
 * O2JSettings. The initializers supply the defaults for a new profile and for any property missing
 * from a settings file: strings start empty, booleans false except UseDefaultIssueKeyPattern, and
 * the mapping list empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace outlook2jira.Settings
{
    /// <summary>
    /// One Jira profile: its connection and every option of the advanced settings.
    /// </summary>
    public class Server
    {
        public string Name { get; set; } = "";
        public string Url { get; set; } = "";
        /// <summary>
        /// Starts with empty strings; the O2JSettings setters put protected Base64 values here, so
        /// reading these properties directly gives the stored form, not the plain text.
        /// </summary>
        public Credentials Credentials { get; set; } = new Credentials();
        public bool IsJiraCloud { get; set; }
        public string JiraVersion { get; set; } = "";
        public string DeploymentType { get; set; } = "";

        /// <summary>
        /// Not saved; Name "Main" and Url "x" give "Main (x)".
        /// </summary>
        [JsonIgnore]
        public string Display => Name + " (" + Url + ")";

        public bool HeaderInformation { get; set; }
        public bool DisplayConfirmationOnCreate { get; set; }
        public bool DisplayConfirmationOnComment { get; set; }
        public bool DisplayEmbeddedBrowser { get; set; }
        public bool AssignToAuthor { get; set; }
        public bool UseDefaultIssueType { get; set; }
        public string DefaultIssueType { get; set; } = "";
        /// <summary>
        /// The only option that is on by default; nothing here keeps it and
        /// UseCustomIssueKeyPattern from both being true.
        /// </summary>
        public bool UseDefaultIssueKeyPattern { get; set; } = true;
        public bool UseCustomIssueKeyPattern { get; set; }
        public string CustomIssueKeyPattern { get; set; } = "";
        public bool UseThumbnailAttribute { get; set; }
        public bool AddTimestampToAttachmentFilename { get; set; }
        public bool PreselectAttachments { get; set; }
        public bool PreselectAttachmentsImages { get; set; }
        public bool PreselectAttachmentsAllOther { get; set; }
        public bool JEMHActivated { get; set; }
        public string JEMHDefaultProfileId { get; set; } = "";
        public bool AddMailAsAttachment { get; set; }
        public string AddMailAsAttachmentMailFormat { get; set; } = "";
        public string AddMailAsAttachmentFileName { get; set; } = "";
        public bool DoNotAddDescription { get; set; }
        public bool DoNotAddSummary { get; set; }
        public bool LinkAttachmentInDescription { get; set; }
        public bool WikifyDisabled { get; set; }
        public bool AutoSearchForIssuesForCommentsDisabled { get; set; }
        public bool AddSubjectToComment { get; set; }
        public string CopyMailAddressToCFSender { get; set; } = "";
        public string CopyMailAddressToCFRecipient { get; set; } = "";
        public string CopyMailAddressToCFCc { get; set; } = "";
        public string CopyDateToCFDate { get; set; } = "";
        /// <summary>
        /// Starts empty, so a profile without mappings still has a list to iterate.
        /// </summary>
        public List<RegExProjectMapping> ProjectMapping { get; set; } = new List<RegExProjectMapping>();
        public string LastProjectId { get; set; } = "";
        public string LastIssuetypeId { get; set; } = "";
    }
}
