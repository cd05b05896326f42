// Stand-in for Jira (Server/Data Center and Cloud REST API v2) used by the add-in's example and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JiraServer
{
    /// <summary>
    /// Splits a JQL string into tokens, parses them by recursive descent into one predicate over
    /// the stub's issues, and sorts the issues that match. It knows only a few fields and
    /// operators, so a query Jira accepts, for example one on assignee, fails here with a
    /// JqlException.
    /// </summary>
    public class JqlException : Exception { public JqlException(string message) : base(message) { } }

    class Jql
    {
        readonly List<string> toks = new List<string>();
        readonly StubJira jira;
        int pos;

        Jql(string query, StubJira jira)
        {
            this.jira = jira;
            string s = query ?? "";
            for (int i = 0; i < s.Length;)
            {
                char ch = s[i];
                if (char.IsWhiteSpace(ch)) i++;
                else if ("(),=~".IndexOf(ch) >= 0) { toks.Add(ch.ToString()); i++; }
                else if (ch == '!' && i + 1 < s.Length && (s[i + 1] == '=' || s[i + 1] == '~')) { toks.Add(s.Substring(i, 2)); i += 2; }
                else if (ch == '"' || ch == '\'')
                {
                    var sb = new StringBuilder("\"");
                    for (i++; ; i++)
                    {
                        if (i >= s.Length) throw Error("The quoted string starting with " + ch + " was not closed.");
                        if (s[i] == ch) { i++; break; }
                        if (s[i] == '\\' && i + 1 < s.Length) i++;
                        sb.Append(s[i]);
                    }
                    toks.Add(sb.ToString());
                }
                else
                {
                    int st = i;
                    while (i < s.Length && !char.IsWhiteSpace(s[i]) && "(),=~!\"'".IndexOf(s[i]) < 0) i++;
                    if (st == i) throw Error("The character '" + ch + "' is a reserved JQL character.");
                    toks.Add(s.Substring(st, i - st));
                }
            }
        }

        public static List<StubIssue> Run(string query, StubJira jira)
        {
            var p = new Jql(query, jira);
            Func<StubIssue, bool> filter = p.Peek() == null || p.IsKeyword(p.Peek(), "ORDER") ? (x => true) : p.Or();
            Comparison<StubIssue> order = (a, b) => int.Parse(b.Id).CompareTo(int.Parse(a.Id));
            if (p.Is("ORDER"))
            {
                p.Expect("BY");
                string f = (p.Next() ?? "").ToLowerInvariant();
                bool desc = p.Is("DESC"); if (!desc) p.Is("ASC");
                Comparison<StubIssue> c;
                // Only one sort field is read here. Jira takes a comma-separated list of sort
                // fields. The created field is ordered by numeric id, not by a timestamp.
                if (f == "issuekey" || f == "key") c = (a, b) => a.ProjectKey != b.ProjectKey ? string.CompareOrdinal(a.ProjectKey, b.ProjectKey) : a.Number.CompareTo(b.Number);
                else if (f == "id" || f == "created") c = (a, b) => int.Parse(a.Id).CompareTo(int.Parse(b.Id));
                else if (f == "summary") c = (a, b) => string.Compare(a.Summary, b.Summary, StringComparison.OrdinalIgnoreCase);
                else throw Error("Field '" + f + "' does not exist or you do not have permission to view it.");
                order = desc ? (a, b) => c(b, a) : c;
            }
            if (p.Peek() != null) throw Error("Expecting either 'OR' or 'AND' but got '" + p.Peek().TrimStart('"') + "'.");
            var list = jira.Issues.Where(filter).ToList();
            list.Sort(order);
            return list;
        }

        static JqlException Error(string m) => new JqlException("Error in the JQL Query: " + m);
        string Peek() => pos < toks.Count ? toks[pos] : null;
        string Next() => pos < toks.Count ? toks[pos++] : null;
        bool IsKeyword(string t, string kw) => string.Equals(t, kw, StringComparison.OrdinalIgnoreCase);
        bool Is(string kw) { if (!IsKeyword(Peek(), kw)) return false; pos++; return true; }
        void Expect(string t) { if (!Is(t)) throw Error("Expecting '" + t + "' but " + (Peek() == null ? "reached the end of the query." : "got '" + Peek() + "'.")); }

        Func<StubIssue, bool> Or()
        {
            var l = And();
            while (Is("OR")) { var a = l; var r = And(); l = x => a(x) || r(x); }
            return l;
        }

        Func<StubIssue, bool> And()
        {
            var l = Unary();
            while (Is("AND")) { var a = l; var r = Unary(); l = x => a(x) && r(x); }
            return l;
        }

        Func<StubIssue, bool> Unary()
        {
            if (Is("NOT")) { var e = Unary(); return x => !e(x); }
            if (Is("(")) { var e = Or(); Expect(")"); return e; }
            return Term();
        }

        Func<StubIssue, bool> Term()
        {
            string f = Next();
            if (f == null) throw Error("Expecting a field name but reached the end of the query.");
            if (f.StartsWith("\"") || "(),=~!=!~".Contains(f) || new[] { "AND", "OR", "ORDER", "IN" }.Any(k => IsKeyword(f, k)))
                throw Error("Expecting a field name but got '" + f.TrimStart('"') + "'.");
            string op = (Next() ?? "").ToLowerInvariant();
            if (op == "not" && Is("IN")) op = "not in";
            var d = jira.Data;
            switch (f.ToLowerInvariant())
            {
                case "summary": return Text(f, op, i => new[] { i.Summary });
                case "description": return Text(f, op, i => new[] { i.Description });
                case "comment": return Text(f, op, i => i.Comments.Select(c => c.Body));
                case "text": return Text(f, op, i => new[] { i.Summary, i.Description }.Concat(i.Comments.Select(c => c.Body)));
                case "project":
                    return List(f, op, i => i.ProjectKey, v => d.Projects.FirstOrDefault(p => p.Id == v || IsKeyword(p.Key, v) || IsKeyword(p.Name, v))?.Key, null);
                case "status":
                    return List(f, op, i => i.StatusId, v => d.Statuses.FirstOrDefault(s => s.Id == v || IsKeyword(s.Name, v))?.Id, null);
                case "issuetype": case "type":
                    return List(f, op, i => i.IssueTypeId, v => d.IssueTypes.FirstOrDefault(t => t.Id == v || IsKeyword(t.Name, v))?.Id, null);
                case "issuekey": case "key": case "id":
                    return List(f, op, i => i.Key, v => jira.Issues.FirstOrDefault(i => i.Id == v || IsKeyword(i.Key, v))?.Key,
                        v => "An issue with key '" + v + "' does not exist for field '" + f + "'.");
                default: throw Error("Field '" + f + "' does not exist or you do not have permission to view it.");
            }
        }

        string Value()
        {
            string v = Next();
            if (v == null || "(),=~!=!~".Contains(v)) throw Error("Expecting a value but " + (v == null ? "reached the end of the query." : "got '" + v + "'."));
            return v.TrimStart('"');
        }

        Func<StubIssue, bool> List(string f, string op, Func<StubIssue, string> get, Func<string, string> resolve, Func<string, string> unknown)
        {
            var vals = new List<string>();
            if (op == "in" || op == "not in")
            {
                Expect("(");
                do vals.Add(Value()); while (Is(","));
                Expect(")");
            }
            else if (op == "=" || op == "!=") vals.Add(Value());
            else throw Error("The operator '" + op + "' is not supported by the '" + f + "' field.");
            var ids = vals.Select(v => resolve(v) ?? throw new JqlException(unknown != null ? unknown(v) : "The value '" + v + "' does not exist for the field '" + f + "'.")).ToList();
            bool neg = op.StartsWith("!") || op.StartsWith("not");
            return i => ids.Contains(get(i)) != neg;
        }

        Func<StubIssue, bool> Text(string f, string op, Func<StubIssue, IEnumerable<string>> get)
        {
            if (op != "~" && op != "!~") throw Error("The operator '" + op + "' is not supported by the '" + f + "' field.");
            var terms = Value().Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim('"')).Where(t => t.Trim('*').Length > 0).ToList();
            bool neg = op == "!~";
            return i => get(i).Any(s => s != null && terms.All(t => Matches(s, t))) != neg;
        }

        /// <summary>
        /// Matches whole words, ignoring case, with an optional trailing wildcard. It does none of
        /// the word stemming that Jira's text search applies.
        /// </summary>
        static bool Matches(string text, string term)
        {
            bool prefix = term.EndsWith("*");
            term = term.TrimEnd('*');
            for (int k = text.IndexOf(term, StringComparison.OrdinalIgnoreCase); k >= 0; k = text.IndexOf(term, k + 1, StringComparison.OrdinalIgnoreCase))
            {
                int e = k + term.Length;
                if ((k == 0 || !char.IsLetterOrDigit(text[k - 1])) && (prefix || e == text.Length || !char.IsLetterOrDigit(text[e]))) return true;
            }
            return false;
        }
    }
}
