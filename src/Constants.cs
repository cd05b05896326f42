/*
 * Shared read-only values for the add-in: deployment type names matched against settings, fallback
 * markers, a default date-picker pattern, form colours, an issue-key pattern, a wiki-markup suffix
 * and a file-name length limit.
 */
namespace outlook2jira
{
    public static class Constants
    {
        public static readonly string DEPLOYMENT_TYPE_CLOUD = "Cloud";
        public static readonly string DEPLOYMENT_TYPE_SERVER = "Server";
        public static readonly string LICENSE_INFO_NO_LICENSE = "NO_LICENSE";
        public static readonly string APP_VERSION_NOT_AVAILABLE = "not available";
        public static readonly string DEFAULT_DATE_PICKER_FORMAT = "d/MMM/yy h:mm tt";
        public static readonly string COLOR_FORM_CONTROL_DEFAULT = "#ebecf0";
        public static readonly string COLOR_FORM_CONTROL_HIGHLIGHTED = "#dfe1e6";
        /// <summary>
        /// Matches one to fifteen upper-case ASCII letters; it has no anchors, so it also matches
        /// inside longer text.
        /// </summary>
        public static readonly string JIRA_ISSUE_KEY_PATTERN = "[A-Z]{1,15}";
        public static readonly string WIKI_MARKUP_THUMBNAIL_ATTRIBUTE = "|thumbnail";
        public static readonly int MAX_FILENAME_LENGTH = 240;
    }
}
