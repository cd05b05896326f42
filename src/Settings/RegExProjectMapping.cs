using System.Collections.Generic;
using Newtonsoft.Json;

namespace outlook2jira.Settings
{
    /// <summary>
    /// Maps senders whose address matches RegexPattern to the project ProjectKey. The grid shows
    /// ProjectKey as column 0 and RegexPattern as column 1.
    /// </summary>
    public class RegExProjectMapping
    {
        public string ProjectKey { get; set; }
        public string RegexPattern { get; set; }

        [JsonIgnore]
        [System.ComponentModel.Browsable(false)]
        public List<RegExProjectMapping> Parent { get; set; }
    }
}
