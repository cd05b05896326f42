// Stand-in for Jira (Server/Data Center and Cloud REST API v2) used by the add-in's example and tests.
using System;
using System.IO;
using System.Threading;

namespace JiraServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jira-data.json");
            var jira = new StubJira(file);
            jira.Start(port);
            Console.WriteLine("Jira stand-in on " + jira.Url + " (" + jira.Data.DeploymentType + " " + jira.Data.Version + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
