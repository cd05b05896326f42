/*
 * Loads the add-in's settings once from a JSON file into one shared instance and writes them back
 * on request. Callers reach per-profile options through get/set pairs that take the profile's
 * position in Servers. String getters turn null into "", and credential accessors encrypt and
 * decrypt through TextUtils, so the object never holds credentials as plain text. Setter changes
 * stay in memory until Save serializes the whole object, every profile included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace outlook2jira.Settings
{
    /// <summary>
    /// All profiles and the global switches, kept in one JSON file in the user's application data
    /// folder. The setters change the object only; Save writes the file.
    /// </summary>
    public class O2JSettings
    {
        /// <summary>
        /// Combines the roaming application data folder with a subfolder and file name; being
        /// static, it is not written into the JSON.
        /// </summary>
        public static readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "outlook2jira", "settings.json");

        /// <summary>
        /// Load runs once, when the class is initialized, so every caller shares this instance and
        /// later changes to the file are not seen while the process runs. An exception from reading
        /// or parsing surfaces, wrapped in TypeInitializationException, at the first use of the
        /// class.
        /// </summary>
        public static O2JSettings Settings { get; } = Load();

        /// <summary>
        /// The index passed to every accessor below is a position in this list; an index outside it
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public List<Server> Servers { get; set; } = new List<Server>();
        public bool Logging { get; set; }
        public bool Debug { get; set; }
        public bool RenderEdge { get; set; }
        public bool RenderIE11 { get; set; }
        public bool RenderWebView2 { get; set; }

        /// <summary>
        /// A missing file gives defaults. A file holding only the JSON literal null makes
        /// DeserializeObject return null, which the ?? also turns into defaults. Properties absent
        /// from the file keep their initializer values.
        /// </summary>
        private static O2JSettings Load()
        {
            if (File.Exists(SettingsFile))
            {
                return JsonConvert.DeserializeObject<O2JSettings>(File.ReadAllText(SettingsFile)) ?? new O2JSettings();
            }
            return new O2JSettings();
        }

        public void Save()
        {
            // Creates the outlook2jira folder and any missing parents, and does nothing when it
            // exists, so the first save works on a fresh account.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            // Overwrites the file with indented JSON of every public instance property;
            // Server.Display is JsonIgnore and left out. Credentials are written in their
            // protected Base64 form, because the setters stored them that way.
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// These return the in-memory values, not the file's.
        /// </summary>
        public bool isLogging() => Logging;
        public bool isDebug() => Debug;
        public bool isRenderEdge() => RenderEdge;
        public bool isRenderIE11() => RenderIE11;
        public bool isRenderWebView2() => RenderWebView2;

        /// <summary>
        /// Each accessor indexes Servers directly, so a profile that is not in the list throws
        /// instead of yielding a default.
        /// </summary>
        public string getProfileName(int index) => Servers[index].Name;
        public void setProfileName(string value, int index) => Servers[index].Name = value;
        public string getJiraUrl(int index) => Servers[index].Url;
        public void setJiraUrl(string value, int index) => Servers[index].Url = value;
        /// <summary>
        /// Decrypts with the current Windows user's DPAPI key: an empty stored value gives "",
        /// while a value protected under another Windows user fails to decrypt and throws.
        /// </summary>
        public string getJiraUsername(int index) => TextUtils.UnprotectFromBase64(Servers[index].Credentials.Username);
        /// <summary>
        /// Stores Base64 of the protected UTF-8 bytes; null is treated as empty text, and the plain
        /// value is kept nowhere in the object.
        /// </summary>
        public void setJiraUsername(string value, int index) => Servers[index].Credentials.Username = TextUtils.ProtectToBase64(value);
        public string getJiraPassword(int index) => TextUtils.UnprotectFromBase64(Servers[index].Credentials.Password);
        public void setJiraPassword(string value, int index) => Servers[index].Credentials.Password = TextUtils.ProtectToBase64(value);
        public string getJiraApiToken(int index) => TextUtils.UnprotectFromBase64(Servers[index].Credentials.ApiToken);
        public void setJiraApiToken(string value, int index) => Servers[index].Credentials.ApiToken = TextUtils.ProtectToBase64(value);
        /// <summary>
        /// The flag is only what a caller stored; nothing here derives it from DeploymentType or
        /// JiraVersion.
        /// </summary>
        public bool isJiraCloud(int index) => Servers[index].IsJiraCloud;
        public void setJiraCloud(bool value, int index) => Servers[index].IsJiraCloud = value;
        /// <summary>
        /// Null, as from an explicit null in the JSON, comes back as "" so callers can compare
        /// without null checks; the setter stores null as given.
        /// </summary>
        public string getJiraVersion(int index) => Servers[index].JiraVersion ?? "";
        public void setJiraVersion(string value, int index) => Servers[index].JiraVersion = value;
        public string getJiraDeploymentType(int index) => Servers[index].DeploymentType ?? "";
        public void setJiraDeploymentType(string value, int index) => Servers[index].DeploymentType = value;

        /// <summary>
        /// Like the connection accessors, these change only the Server object in Servers; Save must
        /// run for a change to reach the file.
        /// </summary>
        public bool isHeaderInformation(int index) => Servers[index].HeaderInformation;
        public void setHeaderInformation(bool value, int index) => Servers[index].HeaderInformation = value;
        public bool isDisplayConfirmationOnCreate(int index) => Servers[index].DisplayConfirmationOnCreate;
        public void setDisplayConfirmationOnCreate(bool value, int index) => Servers[index].DisplayConfirmationOnCreate = value;
        public bool isDisplayConfirmationOnComment(int index) => Servers[index].DisplayConfirmationOnComment;
        public void setDisplayConfirmationOnComment(bool value, int index) => Servers[index].DisplayConfirmationOnComment = value;
        public bool isDisplayEmbeddedBrowser(int index) => Servers[index].DisplayEmbeddedBrowser;
        public void setDisplayEmbeddedBrowser(bool value, int index) => Servers[index].DisplayEmbeddedBrowser = value;
        public bool isAssignToAuthor(int index) => Servers[index].AssignToAuthor;
        public void setAssignToAuthor(bool value, int index) => Servers[index].AssignToAuthor = value;
        public bool isUseDefaultIssueType(int index) => Servers[index].UseDefaultIssueType;
        public void setUseDefaultIssueType(bool value, int index) => Servers[index].UseDefaultIssueType = value;
        public string getDefaultIssueType(int index) => Servers[index].DefaultIssueType ?? "";
        public void setDefaultIssueType(string value, int index) => Servers[index].DefaultIssueType = value;
        public bool isUseDefaultIssueKeyPattern(int index) => Servers[index].UseDefaultIssueKeyPattern;
        public void setUseDefaultIssueKeyPattern(bool value, int index) => Servers[index].UseDefaultIssueKeyPattern = value;
        public bool isUseCustomIssueKeyPattern(int index) => Servers[index].UseCustomIssueKeyPattern;
        public void setUseCustomIssueKeyPattern(bool value, int index) => Servers[index].UseCustomIssueKeyPattern = value;
        public string getCustomIssueKeyPattern(int index) => Servers[index].CustomIssueKeyPattern ?? "";
        public void setCustomIssueKeyPattern(string value, int index) => Servers[index].CustomIssueKeyPattern = value;
        public bool isUseThumbnailAttribute(int index) => Servers[index].UseThumbnailAttribute;
        public void setUseThumbnailAttribute(bool value, int index) => Servers[index].UseThumbnailAttribute = value;
        public bool isAddTimestampToAttachmentFilename(int index) => Servers[index].AddTimestampToAttachmentFilename;
        public void setAddTimestampToAttachmentFilename(bool value, int index) => Servers[index].AddTimestampToAttachmentFilename = value;
        public bool isPreselectAttachments(int index) => Servers[index].PreselectAttachments;
        public void setPreselectAttachments(bool value, int index) => Servers[index].PreselectAttachments = value;
        public bool isPreselectAttachmentsImages(int index) => Servers[index].PreselectAttachmentsImages;
        public void setPreselectAttachmentsImages(bool value, int index) => Servers[index].PreselectAttachmentsImages = value;
        public bool isPreselectAttachmentsAllOther(int index) => Servers[index].PreselectAttachmentsAllOther;
        public void setPreselectAttachmentsAllOther(bool value, int index) => Servers[index].PreselectAttachmentsAllOther = value;
        public bool isJEMHActivated(int index) => Servers[index].JEMHActivated;
        public void setJEMHActivated(bool value, int index) => Servers[index].JEMHActivated = value;
        public string getJEMHDefaultProfileId(int index) => Servers[index].JEMHDefaultProfileId ?? "";
        public void setJEMHDefaultProfileId(string value, int index) => Servers[index].JEMHDefaultProfileId = value;
        public bool isAddMailAsAttachment(int index) => Servers[index].AddMailAsAttachment;
        public void setAddMailAsAttachment(bool value, int index) => Servers[index].AddMailAsAttachment = value;
        public string getAddMailAsAttachmentMailFormat(int index) => Servers[index].AddMailAsAttachmentMailFormat ?? "";
        public void setAddMailAsAttachmentMailFormat(string value, int index) => Servers[index].AddMailAsAttachmentMailFormat = value;
        public string getAddMailAsAttachmentFileName(int index) => Servers[index].AddMailAsAttachmentFileName ?? "";
        public void setAddMailAsAttachmentFileName(string value, int index) => Servers[index].AddMailAsAttachmentFileName = value;
        public bool isDoNotAddDescription(int index) => Servers[index].DoNotAddDescription;
        public void setDoNotAddDescription(bool value, int index) => Servers[index].DoNotAddDescription = value;
        public bool isDoNotAddSummary(int index) => Servers[index].DoNotAddSummary;
        public void setDoNotAddSummary(bool value, int index) => Servers[index].DoNotAddSummary = value;
        public bool isLinkAttachmentInDescription(int index) => Servers[index].LinkAttachmentInDescription;
        public void setLinkAttachmentInDescription(bool value, int index) => Servers[index].LinkAttachmentInDescription = value;
        public bool isWikifyDisabled(int index) => Servers[index].WikifyDisabled;
        public void setWikifyDisabled(bool value, int index) => Servers[index].WikifyDisabled = value;
        public bool isAutoSearchForIssuesForCommentsDisabled(int index) => Servers[index].AutoSearchForIssuesForCommentsDisabled;
        public void setAutoSearchForIssuesForCommentsDisabled(bool value, int index) => Servers[index].AutoSearchForIssuesForCommentsDisabled = value;
        public bool isAddSubjectToComment(int index) => Servers[index].AddSubjectToComment;
        public void setAddSubjectToComment(bool value, int index) => Servers[index].AddSubjectToComment = value;
        public string getCopyMailAddressToCFSender(int index) => Servers[index].CopyMailAddressToCFSender ?? "";
        public void setCopyMailAddressToCFSender(string value, int index) => Servers[index].CopyMailAddressToCFSender = value;
        public string getCopyMailAddressToCFRecipient(int index) => Servers[index].CopyMailAddressToCFRecipient ?? "";
        public void setCopyMailAddressToCFRecipient(string value, int index) => Servers[index].CopyMailAddressToCFRecipient = value;
        public string getCopyMailAddressToCFCc(int index) => Servers[index].CopyMailAddressToCFCc ?? "";
        public void setCopyMailAddressToCFCc(string value, int index) => Servers[index].CopyMailAddressToCFCc = value;
        public string getCopyDateToCFDate(int index) => Servers[index].CopyDateToCFDate ?? "";
        public void setCopyDateToCFDate(string value, int index) => Servers[index].CopyDateToCFDate = value;
        /// <summary>
        /// For a stored list the list itself is returned and changes to it are kept; for null a
        /// fresh empty list is returned without being stored, so items added to it are not kept.
        /// </summary>
        public List<RegExProjectMapping> getProjectMapping(int index) => Servers[index].ProjectMapping ?? new List<RegExProjectMapping>();
        /// <summary>
        /// Copies the array into a new list, so later edits to the array don't reach the settings;
        /// a null array throws ArgumentNullException. Each mapping's Parent is JsonIgnore and not
        /// saved.
        /// </summary>
        public void setProjectMapping(RegExProjectMapping[] value, int index) => Servers[index].ProjectMapping = new List<RegExProjectMapping>(value);
        /// <summary>
        /// A new Server starts with "" here, so this gives "" until an id has been set.
        /// </summary>
        public string getLastProjectId(int index) => Servers[index].LastProjectId ?? "";
        public void setLastProjectId(string value, int index) => Servers[index].LastProjectId = value;
        public string getLastIssuetypeId(int index) => Servers[index].LastIssuetypeId ?? "";
        public void setLastIssuetypeId(string value, int index) => Servers[index].LastIssuetypeId = value;
    }
}
