namespace outlook2jira.Settings
{
    /// <summary>
    /// Each value is stored as Base64 of TextUtils.Protect(UTF-8 bytes).
    /// </summary>
    public class Credentials
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string ApiToken { get; set; } = "";
    }
}
