// Stands in for the legacy Edge WebView control (Microsoft.Toolkit.Forms.UI.Controls.WebView),
// which isn't served by NuGet and can't render here. Navigation raises its events synchronously and
// always succeeds; scripts are recorded, not run.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT;

namespace Microsoft.Toolkit.Forms.UI.Controls
{
    public class WebView : Control, ISupportInitialize
    {
        private int _navigation;

        public event EventHandler<WebViewControlNavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<WebViewControlContentLoadingEventArgs> ContentLoading;
        public event EventHandler<WebViewControlNavigationCompletedEventArgs> NavigationCompleted;

        public Uri Source { get; set; }
        public bool IsJavaScriptEnabled { get; set; }
        public bool IsPrivateNetworkClientServerCapabilityEnabled { get; set; }

        /// <summary>Every script handed to InvokeScript/InvokeScriptAsync, in call order
        /// (for "eval" the script text itself, otherwise "name(arg, ...)").</summary>
        public List<string> Scripts { get; } = new List<string>();

        public void BeginInit() { }
        public void EndInit() { }

        public void Navigate(string source) => Navigate(new Uri(source));

        public void Navigate(Uri source) => Navigate(source, HttpMethod.Get, null, null);

        /// <summary>Sets Source and raises NavigationStarting, ContentLoading and
        /// NavigationCompleted (IsSuccess) in turn, unless a handler cancels or calls Stop/Navigate.</summary>
        public void Navigate(Uri requestUri, HttpMethod httpMethod, string content = null,
            IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            int navigation = ++_navigation;
            var starting = new WebViewControlNavigationStartingEventArgs(requestUri);
            NavigationStarting?.Invoke(this, starting);
            if (starting.Cancel || navigation != _navigation) return;
            Source = requestUri;
            ContentLoading?.Invoke(this, new WebViewControlContentLoadingEventArgs(requestUri));
            if (navigation != _navigation) return;
            NavigationCompleted?.Invoke(this, new WebViewControlNavigationCompletedEventArgs(requestUri, true, WebErrorStatus.Unknown));
        }

        /// <summary>Ends the navigation in progress: its remaining events are not raised.</summary>
        public void Stop() => _navigation++;

        public string InvokeScript(string scriptName, params string[] arguments)
        {
            string script = scriptName == "eval" && arguments != null && arguments.Length == 1
                ? arguments[0]
                : scriptName + "(" + string.Join(", ", arguments ?? new string[0]) + ")";
            Scripts.Add(script);
            return string.Empty;
        }

        public Task<string> InvokeScriptAsync(string scriptName, params string[] arguments)
            => Task.FromResult(InvokeScript(scriptName, arguments));
    }
}
