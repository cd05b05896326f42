// Stand-in for Jira (Server/Data Center and Cloud REST API v2) used by the add-in's example and tests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JiraServer
{
    public class StubJira
    {
        const StringComparison IC = StringComparison.OrdinalIgnoreCase;
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        HttpListener listener;
        int nextId = 10000;

        public JiraData Data { get; }
        public List<StubIssue> Issues { get; } = new List<StubIssue>();
        public object SyncRoot { get; } = new object();
        public string Url { get; private set; }
        public bool IsCloud => string.Equals(Data.DeploymentType, "Cloud", IC);

        public StubJira(string dataFile)
        {
            Data = JsonConvert.DeserializeObject<JiraData>(File.ReadAllText(dataFile), Settings);
            foreach (var s in Data.Issues)
                Issues.Add(new StubIssue { Id = NewId(), Key = s.Key, ProjectKey = s.Key.Substring(0, s.Key.LastIndexOf('-')), Summary = s.Summary,
                    Description = s.Description, StatusId = s.Status ?? "1", IssueTypeId = s.Issuetype ?? "3", Assignee = s.Assignee });
        }

        public void Start(int port)
        {
            if (port == 0) { var t = new TcpListener(IPAddress.Loopback, 0); t.Start(); port = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop(); }
            Url = "http://127.0.0.1:" + port;
            var l = listener = new HttpListener();
            l.Prefixes.Add(Url + "/");
            l.Start();
            new Thread(() =>
            {
                while (l.IsListening)
                {
                    try { var c = l.GetContext(); ThreadPool.QueueUserWorkItem(_ => Serve(c)); } catch { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { try { listener?.Stop(); listener?.Close(); } catch { } }

        public int[] VersionNumbers => (Data.Version ?? "0").Split('.').Select(x => int.TryParse(x, out var n) ? n : 0).ToArray();

        bool AtLeast(params int[] v)
        {
            var a = VersionNumbers;
            for (int k = 0; k < v.Length; k++) { int x = k < a.Length ? a[k] : 0; if (x != v[k]) return x > v[k]; }
            return true;
        }

        string NewId() => (nextId++).ToString();

        void Serve(HttpListenerContext c)
        {
            try { lock (SyncRoot) Handle(c); }
            catch (Exception e) { try { Send(c, 500, Err(500, e.Message).Body); } catch { } }
        }

        class Reply { public int Status; public object Body; }
        static Reply R(int status, object body) => new Reply { Status = status, Body = body };
        static Reply Err(int status, string message, Dictionary<string, string> errors = null) =>
            R(status, new { errorMessages = message == null ? new string[0] : new[] { message }, errors = errors ?? new Dictionary<string, string>() });
        static Reply Field(int status, string field, string message) => Err(status, null, new Dictionary<string, string> { [field] = message });

        static void Send(HttpListenerContext c, int status, object body, string type = "application/json;charset=UTF-8")
        {
            byte[] b = Encoding.UTF8.GetBytes(body as string ?? JsonConvert.SerializeObject(body));
            c.Response.StatusCode = status;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        }

        void Handle(HttpListenerContext c)
        {
            var rq = c.Request;
            string path = rq.Url.AbsolutePath.TrimEnd('/');
            var ms = new MemoryStream();
            rq.InputStream.CopyTo(ms);
            byte[] body = ms.ToArray();
            var user = Authenticate(rq.Headers["Authorization"]);
            // A REST call with missing or wrong Basic credentials gets 401 on every /rest/ path,
            // serverInfo included, whereas real Jira answers serverInfo anonymously; pages outside
            // /rest/ never ask for a login and are served as the first configured user, where real
            // Jira makes an anonymous user log in before creating issues.
            if (path.StartsWith("/rest/"))
            {
                var r = user == null ? Err(401, "You are not authenticated. Authentication required to perform this operation.") : Rest(rq, path, body, user);
                Send(c, r.Status, r.Body);
            }
            else Html(c, path, body, user ?? Data.Users.FirstOrDefault());
        }

        JiraUser Authenticate(string h)
        {
            if (h == null || !h.StartsWith("Basic ", IC)) return null;
            string s;
            try { s = Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6).Trim())); } catch { return null; }
            int i = s.IndexOf(':');
            if (i < 0) return null;
            string n = s.Substring(0, i), pw = s.Substring(i + 1);
            return Data.Users.FirstOrDefault(u => IsCloud ? string.Equals(u.EmailAddress, n, IC) && u.ApiToken == pw : string.Equals(u.Name, n, IC) && u.Password == pw);
        }

        JiraUser FindUser(string v) => v == null ? null : Data.Users.FirstOrDefault(u => string.Equals(u.Name, v, IC) || u.AccountId == v);
        JiraProject FindProject(string v) => Data.Projects.FirstOrDefault(p => p.Id == v || string.Equals(p.Key, v, IC));
        StubIssue FindIssue(string v) => Issues.FirstOrDefault(i => i.Id == v || string.Equals(i.Key, v, IC));
        static HashSet<string> Csv(string s) => string.IsNullOrEmpty(s) ? null : new HashSet<string>(s.Split(',').Select(x => x.Trim()), StringComparer.OrdinalIgnoreCase);
        static int Int(string s, int d) => int.TryParse(s, out var n) ? n : d;

        static JObject ParseJson(byte[] b)
        {
            try { return JsonConvert.DeserializeObject<JObject>(Encoding.UTF8.GetString(b), Settings); } catch { return null; }
        }

        JObject UserJson(JiraUser u)
        {
            var o = IsCloud ? new JObject { ["self"] = Url + "/rest/api/2/user?accountId=" + u.AccountId }
                : new JObject { ["self"] = Url + "/rest/api/2/user?username=" + u.Name, ["name"] = u.Name, ["key"] = u.Name };
            o["accountId"] = u.AccountId;
            o["displayName"] = u.DisplayName;
            o["emailAddress"] = u.EmailAddress;
            o["active"] = true;
            return o;
        }

        static JObject TypeJson(JiraIssueType t) => new JObject { ["id"] = t.Id, ["name"] = t.Name, ["subtask"] = t.Subtask };
        static JObject ProjectJson(JiraProject p) => new JObject { ["id"] = p.Id, ["key"] = p.Key, ["name"] = p.Name };
        static JObject Schema(JiraField f) => new JObject { ["type"] = f.Schema?.Type ?? "string" };
        IEnumerable<JiraField> CreateFieldList => Data.CreateFields.Select(id => Data.Fields.FirstOrDefault(f => f.Id == id) ?? new JiraField { Id = id, Name = id });

        JObject FieldMeta(JiraField f, bool paged)
        {
            var o = paged ? new JObject { ["fieldId"] = f.Id } : new JObject();
            // Only summary is ever reported as required, whatever the project; real Jira takes the
            // required flags from the field configuration, which for instance always requires
            // project and issue type.
            o["required"] = f.Id == "summary";
            o["name"] = f.Name;
            o["schema"] = Schema(f);
            return o;
        }

        Reply Page(IList<JObject> all, NameValueCollection q)
        {
            int start = Int(q["startAt"], 0), max = Int(q["maxResults"], 50);
            return R(200, new { maxResults = max, startAt = start, total = all.Count, isLast = start + max >= all.Count, values = all.Skip(start).Take(max) });
        }

        Reply Rest(HttpListenerRequest rq, string p, byte[] body, JiraUser u)
        {
            var q = rq.QueryString;
            bool get = rq.HttpMethod == "GET", post = rq.HttpMethod == "POST";
            if (p == "/rest/o2j/1.0/license" && get) return R(200, new { licenseInfo = "NO_LICENSE", appVersion = "not available" });
            if (p == "/rest/jemh/1.0/public/profile/list" && get && !IsCloud) return R(200, Data.JemhProfiles.Select(x => new { id = x.Id, name = x.Name }));
            if (!p.StartsWith("/rest/api/2/")) return Err(404, "Not found: " + p);
            string r = p.Substring(12);
            var s = r.Split('/');
            if (get && r == "serverInfo")
                return R(200, new { baseUrl = Url, version = Data.Version, versionNumbers = VersionNumbers, deploymentType = Data.DeploymentType, serverTitle = "Jira" });
            if (get && r == "myself") return R(200, UserJson(u));
            if (get && r == "user")
            {
                var found = FindUser(q["username"] ?? q["accountId"] ?? q["key"]);
                return found == null ? Err(404, "The user named '" + (q["username"] ?? q["accountId"]) + "' does not exist") : R(200, UserJson(found));
            }
            if (get && r == "project") return R(200, Data.Projects.Select(ProjectJson));
            if (get && r == "issuetype") return R(200, Data.IssueTypes.Select(TypeJson));
            if (get && r == "status") return R(200, Data.Statuses.Select(x => new { id = x.Id, name = x.Name }));
            if (get && r == "field")
                return R(200, Data.Fields.Select(f => new JObject { ["id"] = f.Id, ["name"] = f.Name, ["custom"] = f.Custom, ["schema"] = Schema(f) }));
            if (get && r == "issue/createmeta")
            {
                if (!IsCloud && AtLeast(9)) return Err(404, "Not found: " + p);
                HashSet<string> pids = Csv(q["projectIds"]), pkeys = Csv(q["projectKeys"]), tids = Csv(q["issuetypeIds"]);
                bool withFields = (q["expand"] ?? "").Contains("projects.issuetypes.fields");
                var projects = Data.Projects.Where(x => (pids == null || pids.Contains(x.Id)) && (pkeys == null || pkeys.Contains(x.Key))).Select(x =>
                {
                    var o = ProjectJson(x);
                    o["issuetypes"] = new JArray(Data.IssueTypes.Where(t => tids == null || tids.Contains(t.Id)).Select(t =>
                    {
                        var to = TypeJson(t);
                        if (withFields) to["fields"] = new JObject(CreateFieldList.Select(f => new JProperty(f.Id, FieldMeta(f, false))));
                        return to;
                    }));
                    return o;
                });
                return R(200, new { expand = "projects", projects });
            }
            if (get && s.Length >= 4 && s.Length <= 5 && s[0] == "issue" && s[1] == "createmeta" && s[3] == "issuetypes")
            {
                if (IsCloud || !AtLeast(8, 4)) return Err(404, "Not found: " + p);
                var proj = FindProject(s[2]);
                if (proj == null) return Err(404, "No project could be found with key '" + s[2] + "'.");
                if (s.Length == 4) return Page(Data.IssueTypes.Select(TypeJson).ToList(), q);
                if (!Data.IssueTypes.Any(t => t.Id == s[4])) return Err(404, "The issue type with id '" + s[4] + "' does not exist.");
                return Page(CreateFieldList.Select(f => FieldMeta(f, true)).ToList(), q);
            }
            if ((get || post) && r == "search") return Search(get, q, body);
            if (post && r == "issue")
            {
                var f = ParseJson(body)?["fields"] as JObject;
                if (f == null) return Err(400, "Can not deserialize the request: 'fields' is missing.");
                var errs = new Dictionary<string, string>();
                var issue = Create(f, errs);
                return issue == null ? Err(400, null, errs) : R(201, new { id = issue.Id, key = issue.Key, self = Url + "/rest/api/2/issue/" + issue.Id });
            }
            if (s[0] == "issue" && s.Length >= 2 && s.Length <= 3)
            {
                var issue = FindIssue(s[1]);
                if (issue == null) return Err(404, "Issue does not exist or you do not have permission to see it.");
                if (get && s.Length == 2) return R(200, IssueJson(issue, null));
                if (post && s[2] == "comment")
                {
                    string text = (string)ParseJson(body)?["body"];
                    if (string.IsNullOrWhiteSpace(text)) return Field(400, "comment", "Comment body can not be empty!");
                    var cm = new StubComment { Id = NewId(), Body = text, Author = u.Name };
                    issue.Comments.Add(cm);
                    return R(201, CommentJson(cm));
                }
                if (post && s[2] == "attachments")
                {
                    if (!string.Equals(rq.Headers["X-Atlassian-Token"], "no-check", IC) && !string.Equals(rq.Headers["X-Atlassian-Token"], "nocheck", IC))
                        return Err(403, "XSRF check failed");
                    var files = Multipart(body, rq.ContentType).Where(x => x.Name == "file" && x.FileName != null).ToList();
                    if (files.Count == 0) return Err(400, "No file was attached (expected a multipart part named 'file').");
                    var added = files.Select(x => new StubAttachment { Id = NewId(), FileName = x.FileName, Content = x.Content }).ToList();
                    issue.Attachments.AddRange(added);
                    return R(200, added.Select(AttachmentJson));
                }
            }
            return Err(404, "Not found: " + p);
        }

        Reply Search(bool get, NameValueCollection q, byte[] body)
        {
            var b = get ? new JObject() : ParseJson(body);
            if (b == null) return Err(400, "Invalid JSON body.");
            string jql = get ? q["jql"] : (string)b["jql"];
            int start = get ? Int(q["startAt"], 0) : (int?)b["startAt"] ?? 0, max = get ? Int(q["maxResults"], 50) : (int?)b["maxResults"] ?? 50;
            var wanted = get ? Csv(q["fields"]) : b["fields"] is JArray a ? new HashSet<string>(a.Values<string>()) : null;
            if (wanted != null && (wanted.Contains("*all") || wanted.Contains("*navigable"))) wanted = null;
            List<StubIssue> hits;
            try { hits = Jql.Run(jql, this); }
            catch (JqlException e) { return Err(400, e.Message); }
            return R(200, new { startAt = start, maxResults = max, total = hits.Count, issues = hits.Skip(start).Take(max).Select(i => IssueJson(i, wanted)) });
        }

        JObject IssueJson(StubIssue i, HashSet<string> wanted)
        {
            var f = IssueFields(i);
            if (wanted != null) foreach (var n in f.Properties().Select(x => x.Name).ToList()) if (!wanted.Contains(n)) f.Remove(n);
            return new JObject { ["id"] = i.Id, ["key"] = i.Key, ["self"] = Url + "/rest/api/2/issue/" + i.Id, ["fields"] = f };
        }

        JObject IssueFields(StubIssue i)
        {
            var st = Data.Statuses.FirstOrDefault(x => x.Id == i.StatusId);
            var t = Data.IssueTypes.FirstOrDefault(x => x.Id == i.IssueTypeId);
            var p = Data.Projects.FirstOrDefault(x => x.Key == i.ProjectKey);
            var a = FindUser(i.Assignee);
            // Only these fields and the custom fields come back; real Jira's issue JSON also
            // carries reporter, priority, created and updated, among others, so code reading those
            // gets nothing here.
            var f = new JObject
            {
                ["summary"] = i.Summary,
                ["description"] = i.Description,
                ["project"] = p == null ? null : ProjectJson(p),
                ["status"] = new JObject { ["id"] = i.StatusId, ["name"] = st?.Name },
                ["issuetype"] = t == null ? new JObject { ["id"] = i.IssueTypeId } : TypeJson(t),
                ["assignee"] = a == null ? null : UserJson(a),
                ["comment"] = new JObject { ["comments"] = new JArray(i.Comments.Select(CommentJson)), ["maxResults"] = i.Comments.Count, ["total"] = i.Comments.Count, ["startAt"] = 0 },
                ["attachment"] = new JArray(i.Attachments.Select(AttachmentJson)),
            };
            foreach (var cf in Data.Fields.Where(x => x.Custom))
                f[cf.Id] = i.CustomFields.TryGetValue(cf.Id, out var v) && v != null ? JToken.FromObject(v) : JValue.CreateNull();
            return f;
        }

        JObject CommentJson(StubComment c)
        {
            var a = FindUser(c.Author);
            // Comments carry only id, body and author, with no created, updated or updateAuthor
            // values as in Jira's comment JSON; an author name not found among the users comes
            // back as a bare displayName.
            return new JObject { ["id"] = c.Id, ["body"] = c.Body, ["author"] = a == null ? new JObject { ["displayName"] = c.Author } : UserJson(a) };
        }

        JObject AttachmentJson(StubAttachment x) =>
            new JObject { ["id"] = x.Id, ["filename"] = x.FileName, ["size"] = x.Content.Length };

        StubIssue Create(JObject f, Dictionary<string, string> errs)
        {
            var pj = f["project"] as JObject;
            var p = pj == null ? null : FindProject((string)pj["id"] ?? (string)pj["key"]);
            if (p == null) errs["project"] = pj == null ? "project is required" : "valid project is required";
            var tj = f["issuetype"] as JObject;
            var t = tj == null ? null : Data.IssueTypes.FirstOrDefault(x => x.Id == (string)tj["id"] || string.Equals(x.Name, (string)tj["name"], IC));
            if (t == null) errs["issuetype"] = tj == null ? "issue type is required" : "valid issue type is required";
            if (string.IsNullOrWhiteSpace(f["summary"]?.Type == JTokenType.String ? (string)f["summary"] : null)) errs["summary"] = "You must specify a summary of the issue.";
            string assignee = null;
            var custom = new Dictionary<string, object>();
            foreach (var prop in f.Properties().Where(x => x.Name != "project" && x.Name != "issuetype"))
            {
                string id = prop.Name;
                var def = Data.Fields.FirstOrDefault(x => x.Id == id);
                if (!Data.CreateFields.Contains(id) || def == null) { errs[id] = "Field '" + id + "' cannot be set. It is not on the appropriate screen, or unknown."; continue; }
                if (id == "assignee" && prop.Value is JObject aj)
                {
                    string who = (string)aj[IsCloud ? "accountId" : "name"];
                    var user = who == null ? null : Data.Users.FirstOrDefault(x => IsCloud ? x.AccountId == who : string.Equals(x.Name, who, IC));
                    if (user == null) errs["assignee"] = "User '" + (who ?? aj.ToString(Formatting.None)) + "' does not exist.";
                    else assignee = user.Name;
                }
                else if (def.Custom)
                {
                    object v = prop.Value is JValue jv ? jv.Value : (object)prop.Value;
                    if (def.Schema?.Type == "number" && v is string sv)
                        v = double.TryParse(sv, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? (object)d : null;
                    if (def.Schema?.Type == "number" && v != null && !(v is long || v is double)) errs[id] = "Operation value must be a number";
                    else custom[id] = v;
                }
            }
            if (errs.Count > 0) return null;
            int number = Issues.Where(x => x.ProjectKey == p.Key).Select(x => x.Number).DefaultIfEmpty(0).Max() + 1;
            // Every new issue starts in status "1" and no reporter is stored, whatever the
            // project's workflow; real Jira uses the workflow's initial status and records the
            // creating user as reporter.
            var issue = new StubIssue { Id = NewId(), Key = p.Key + "-" + number, ProjectKey = p.Key, Summary = (string)f["summary"],
                Description = (string)f["description"], StatusId = "1", IssueTypeId = t.Id, Assignee = assignee };
            foreach (var kv in custom) issue.CustomFields[kv.Key] = kv.Value;
            Issues.Add(issue);
            return issue;
        }

        class Part { public string Name, FileName; public byte[] Content; }

        static List<Part> Multipart(byte[] body, string contentType)
        {
            var parts = new List<Part>();
            var m = Regex.Match(contentType ?? "", "boundary=(?:\"([^\"]+)\"|([^;]+))", RegexOptions.IgnoreCase);
            if (!m.Success) return parts;
            var data = new byte[body.Length + 2];
            data[0] = 13; data[1] = 10;
            Buffer.BlockCopy(body, 0, data, 2, body.Length);
            byte[] delim = Encoding.ASCII.GetBytes("\r\n--" + (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value.Trim())), blank = { 13, 10, 13, 10 };
            for (int pos = IndexOf(data, delim, 0); pos >= 0;)
            {
                int start = pos + delim.Length;
                if (start + 1 >= data.Length || data[start] == '-' && data[start + 1] == '-') break;
                int hdrEnd = IndexOf(data, blank, start), next = hdrEnd < 0 ? -1 : IndexOf(data, delim, hdrEnd + 4);
                if (next < 0) break;
                string headers = Encoding.UTF8.GetString(data, start, hdrEnd - start);
                var content = new byte[next - hdrEnd - 4];
                Buffer.BlockCopy(data, hdrEnd + 4, content, 0, content.Length);
                parts.Add(new Part { Name = Param(headers, "name"), FileName = Param(headers, "filename"), Content = content });
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] b, byte[] d, int at)
        {
            for (int i = at; i <= b.Length - d.Length; i++)
            {
                int k = 0;
                while (k < d.Length && b[i + k] == d[k]) k++;
                if (k == d.Length) return i;
            }
            return -1;
        }

        static string Param(string headers, string name)
        {
            var m = Regex.Match(headers, @"[;\s]" + name + @"\*\s*=\s*([^;\r\n]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                string v = m.Groups[1].Value.Trim().Trim('"');
                int i = v.IndexOf("''");
                return Uri.UnescapeDataString(i >= 0 ? v.Substring(i + 2) : v);
            }
            m = Regex.Match(headers, @"[;\s]" + name + @"\s*=\s*(?:""((?:[^""\\]|\\.)*)""|([^;\r\n]+))", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            return m.Groups[1].Success ? Regex.Replace(m.Groups[1].Value, @"\\([""\\])", "$1") : m.Groups[2].Value.Trim();
        }

        static string H(object s) => WebUtility.HtmlEncode(s?.ToString() ?? "");

        static void SendHtml(HttpListenerContext c, int status, string title, string body) =>
            Send(c, status, "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + H(title) + " - Jira</title>\n" +
                "<meta name=\"ajs-date-complete\" content=\"d/MMM/yy h:mm a\"></head>\n<body>\n" + body + "\n</body></html>", "text/html;charset=UTF-8");

        static NameValueCollection ParseForm(string s)
        {
            var nv = new NameValueCollection();
            foreach (var pair in s.Split('&').Where(x => x.Length > 0))
            {
                int i = pair.IndexOf('=');
                Func<string, string> dec = x => Uri.UnescapeDataString(x.Replace('+', ' '));
                nv.Add(dec(i < 0 ? pair : pair.Substring(0, i)), i < 0 ? "" : dec(pair.Substring(i + 1)));
            }
            return nv;
        }

        void Html(HttpListenerContext c, string path, byte[] body, JiraUser u)
        {
            string m = c.Request.HttpMethod;
            if (path == "/secure/CreateIssue.jspa" && m == "GET") { CreatePage(c, c.Request.QueryString, null, u); return; }
            if (path == "/secure/CreateIssueDetails.jspa" && m == "POST")
            {
                var form = ParseForm(Encoding.UTF8.GetString(body));
                var f = new JObject { ["project"] = new JObject { ["id"] = form["pid"] }, ["issuetype"] = new JObject { ["id"] = form["issuetype"] }, ["summary"] = form["summary"] ?? "" };
                foreach (var k in form.AllKeys.Where(k => k != null && k != "summary" && Data.CreateFields.Contains(k) && !string.IsNullOrEmpty(form[k])))
                {
                    var who = FindUser(form[k]);
                    f[k] = k != "assignee" ? (JToken)form[k] : new JObject { [IsCloud ? "accountId" : "name"] = who == null ? form[k] : IsCloud ? who.AccountId : who.Name };
                }
                var errs = new Dictionary<string, string>();
                var issue = Create(f, errs);
                if (issue == null) CreatePage(c, form, errs, u);
                else { c.Response.Redirect(Url + "/browse/" + issue.Key); c.Response.Close(); }
                return;
            }
            var i = path.StartsWith("/browse/") && m == "GET" ? FindIssue(path.Substring(8)) : null;
            if (i == null) { SendHtml(c, 404, "Not found", "<h1>Not found</h1><p>" + (path.StartsWith("/browse/") ? "Issue does not exist or you do not have permission to see it." : "Page not found.") + "</p>"); return; }
            var st = Data.Statuses.FirstOrDefault(x => x.Id == i.StatusId);
            var t = Data.IssueTypes.FirstOrDefault(x => x.Id == i.IssueTypeId);
            var sb = new StringBuilder("<div id=\"issue-view\">\n<h1 id=\"key-val\">" + H(i.Key) + "</h1>\n<h2 id=\"summary-val\">" + H(i.Summary) + "</h2>\n");
            sb.Append("<p>Type: <span id=\"type-val\">" + H(t?.Name) + "</span> Status: <span id=\"status-val\">" + H(st?.Name) + "</span> Assignee: <span id=\"assignee-val\">" + H(FindUser(i.Assignee)?.DisplayName ?? "Unassigned") + "</span></p>\n");
            sb.Append("<div id=\"description-val\">" + H(i.Description) + "</div>\n<dl id=\"customfields\">");
            foreach (var kv in i.CustomFields) sb.Append("<dt>" + H(Data.Fields.FirstOrDefault(x => x.Id == kv.Key)?.Name ?? kv.Key) + "</dt><dd id=\"" + H(kv.Key) + "-val\">" + H(kv.Value) + "</dd>");
            sb.Append("</dl>\n<h3>Comments</h3>\n");
            foreach (var cm in i.Comments) sb.Append("<div class=\"comment\" id=\"comment-" + H(cm.Id) + "\"><b>" + H(FindUser(cm.Author)?.DisplayName ?? cm.Author) + "</b>: " + H(cm.Body) + "</div>\n");
            sb.Append("<h3>Attachments</h3>\n<ul id=\"attachments\">");
            foreach (var a in i.Attachments) sb.Append("<li>" + H(a.FileName) + " (" + a.Content.Length + " bytes)</li>");
            SendHtml(c, 200, "[" + i.Key + "] " + i.Summary, sb.Append("</ul>\n</div>").ToString());
        }

        void CreatePage(HttpListenerContext c, NameValueCollection v, Dictionary<string, string> errs, JiraUser u)
        {
            var p = v["pid"] == null ? Data.Projects.FirstOrDefault() : FindProject(v["pid"]);
            var t = v["issuetype"] == null ? Data.IssueTypes.FirstOrDefault(x => !x.Subtask) : Data.IssueTypes.FirstOrDefault(x => x.Id == v["issuetype"]);
            if (p == null || t == null) { SendHtml(c, 400, "Error", "<h1>Error</h1><p class=\"error\">" + (p == null ? "The project is not valid." : "The issue type is not valid.") + "</p>"); return; }
            var sb = new StringBuilder("<div id=\"issue-create\">\n<h1>Create Issue</h1>\n<p>Project: " + H(p.Name) + " (" + H(p.Key) + ") Issue Type: " + H(t.Name) + "</p>\n");
            foreach (var e in errs ?? new Dictionary<string, string>()) sb.Append("<div class=\"error\" data-field=\"" + H(e.Key) + "\">" + H(e.Value) + "</div>\n");
            sb.Append("<form method=\"post\" action=\"/secure/CreateIssueDetails.jspa\">\n<input type=\"hidden\" name=\"pid\" value=\"" + H(p.Id) + "\">\n<input type=\"hidden\" name=\"issuetype\" value=\"" + H(t.Id) + "\">\n");
            sb.Append("<label for=\"summary\">Summary</label> <input id=\"summary\" name=\"summary\" value=\"" + H(v["summary"]) + "\"><br>\n");
            sb.Append("<label for=\"description\">Description</label> <textarea id=\"description\" name=\"description\">" + H(v["description"]) + "</textarea><br>\n");
            string me = u == null ? "" : IsCloud ? u.AccountId : u.Name;
            sb.Append("<label for=\"assignee\">Assignee</label> <input id=\"assignee\" name=\"assignee\" value=\"" + H(v["assignee"]) + "\"> <a id=\"assign-to-me-trigger\" href=\"#\" onclick=\"document.getElementById('assignee').value='" + H(me) + "';return false;\">Assign to me</a><br>\n");
            foreach (var f in CreateFieldList.Where(x => x.Id.StartsWith("customfield_")))
                sb.Append("<label for=\"" + H(f.Id) + "\">" + H(f.Name) + "</label> <input id=\"" + H(f.Id) + "\" name=\"" + H(f.Id) + "\" value=\"" + H(v[f.Id]) + "\"><br>\n");
            SendHtml(c, 200, "Create Issue", sb.Append("<input type=\"submit\" id=\"issue-create-submit\" value=\"Create\">\n</form>\n</div>").ToString());
        }
    }
}
