/*
 * Shared helpers for tests that all run one after another, since the assembly attribute turns off
 * parallel runs. TestJira starts one StubJira on a loopback port the first time it is touched.
 * Before that, it points XDG_CONFIG_HOME at a temp folder for this run. ResetProfile then rewrites
 * the settings so the single server sits at index 0, the index every getter and setter in the
 * tests uses. MessageBoxes polls the open forms with a WinForms timer so modal boxes do not block
 * a test. TestMail builds a sample reply, and Reflect reaches non-public members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using JiraServer;
using Microsoft.Office.Interop.Outlook;
using outlook2jira.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace outlook2jira.Tests
{
    /// <summary>
    /// One stand-in Jira for the whole run, and settings in a folder of their own with one Server
    /// profile pointing at it.
    /// </summary>
    internal static class TestJira
    {
        /// <summary>
        /// The GUID in the folder name gives each run an empty folder, so settings left by earlier
        /// runs are never read.
        /// </summary>
        internal static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "o2j-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Static initializers run in textual order, so ConfigHome already has its value when
        /// StartJira uses it.
        /// </summary>
        internal static readonly StubJira Jira = StartJira();

        internal static StubIssue Issue(string key)
        {
            // The lookup takes the same SyncRoot lock the StubJira exposes. Single throws unless
            // exactly one issue has the key.
            lock (Jira.SyncRoot)
            {
                return Jira.Issues.Single(x => x.Key == key);
            }
        }

        private static StubJira StartJira()
        {
            // This is set before the StubJira is created, so any later code in this process that
            // reads XDG_CONFIG_HOME sees ConfigHome.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            // Binding to port 0 lets the OS pick a free port. The listener is stopped again so the
            // StubJira can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var jira = new StubJira(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jira-data.json"));
            jira.Start(port);
            return jira;
        }

        /// <summary>
        /// Settings with one fresh Server profile for the stand-in, saved.
        /// </summary>
        internal static O2JSettings ResetProfile(string deploymentType = "Server", string version = "8.20.0")
        {
            // The data is changed before the profile is written, so the profile's DeploymentType
            // and JiraVersion match what the StubJira reports.
            Jira.Data.DeploymentType = deploymentType;
            Jira.Data.Version = version;
            O2JSettings settings = O2JSettings.Settings;
            // Clearing first makes the new server the only entry, at index 0.
            settings.Servers.Clear();
            settings.Servers.Add(new Server { Name = "Test", Url = Jira.Url, DeploymentType = deploymentType, JiraVersion = version, IsJiraCloud = deploymentType == "Cloud" });
            // With "Cloud" the username takes email form. With the default "Server" it is the
            // plain "jdoe" the settings test checks for.
            settings.setJiraUsername(deploymentType == "Cloud" ? "jdoe@example.com" : "jdoe", 0);
            settings.setJiraPassword("secret", 0);
            settings.setJiraApiToken("token123", 0);
            settings.Save();
            return settings;
        }
    }

    /// <summary>
    /// Closes every message box that opens while it lives and keeps its text; a modal box would
    /// otherwise stop the test.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        internal readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A WinForms Timer raises Tick on the UI thread from the message loop, and a modal dialog
        /// pumps its own loop, so ticks keep coming while a box is open.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        internal MessageBoxes(Action<Form> onOtherForm = null)
        {
            _timer.Tick += (s, e) =>
            {
                // The forms are copied to a list first because closing a form changes OpenForms
                // during the loop.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // The box is matched by type name and its text is read from the non-public
                    // field msgbox_text.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else if (form.Modal)
                    {
                        // Other modal forms go to the callback. When it is null they stay open.
                        onOtherForm?.Invoke(form);
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            // Disposing stops the polling. Texts keeps what was collected.
            _timer.Dispose();
        }
    }

    internal static class TestMail
    {
        /// <summary>
        /// A reply about SUP-1 with an HTML body, an inline image and a PDF.
        /// </summary>
        internal static MailItem Create()
        {
            // The subject carries the key SUP-1 in brackets.
            var mail = new MailItem
            {
                Subject = "RE: [SUP-1] Printer on floor 2 is out of toner",
                Body = "Hello,\r\nthe printer still shows the warning.",
                HTMLBody = "<html><body><p>Hello,</p><p>the printer on <b>floor 2</b> still shows the warning:</p><p><img src=\"cid:image001.png@01DA6F3C\"></p></body></html>",
                SenderName = "Jane Customer",
                SenderEmailAddress = "jane.customer@example.com",
                To = "Support Team",
                CC = "Bob Manager",
                SentOn = new DateTime(2024, 3, 5, 14, 7, 9),
                ReceivedTime = new DateTime(2024, 3, 5, 14, 7, 9)
            };
            mail.Recipients.Add(new Recipient { Name = "Support Team", Address = "support@example.com", Type = (int)OlMailRecipientType.olTo });
            mail.Recipients.Add(new Recipient { Name = "Bob Manager", Address = "bob@example.com", Type = (int)OlMailRecipientType.olCC });
            // The third argument matches the cid in HTMLBody, which ties this attachment to the
            // inline image.
            mail.Attachments.Add(new Attachment("image001.png", new byte[] { 137, 80, 78, 71 }, "image001.png@01DA6F3C"));
            mail.Attachments.Add(new Attachment("invoice.pdf", new byte[] { 37, 80, 68, 70 }));
            return mail;
        }
    }

    internal static class Reflect
    {
        internal static T Get<T>(object target, string name)
        {
            // Only non-public instance fields are searched.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Calls an event handler as a click does.
        /// </summary>
        internal static void Click(object target, string handler)
        {
            // The target is passed as sender with EventArgs.Empty, matching an (object, EventArgs)
            // handler.
            Call(target, handler, target, EventArgs.Empty);
        }
    }
}
