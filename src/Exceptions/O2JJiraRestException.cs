using System;
using System.Net;

namespace outlook2jira.Exceptions
{
    /// <summary>
    /// A failed Jira REST call. With an answer from Jira the message starts with the HTTP status
    /// name (e.g. "BadRequest") followed by Jira's error text.
    /// </summary>
    public class O2JJiraRestException : Exception
    {
        public O2JJiraRestException(HttpStatusCode statusCode, string jiraMessage)
            : base(statusCode + ": " + jiraMessage)
        {
        }

        public O2JJiraRestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
