// Stands in for the legacy Edge WebView control (Microsoft.Toolkit.Forms.UI.Controls.WebView),
// which isn't served by NuGet and can't render here: the event arguments it raises.
using System;

namespace Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT
{
    /// <summary>
    /// Holds only some of the members of the real WebErrorStatus enum; the WebView stub only ever
    /// reports Unknown, together with IsSuccess true.
    /// </summary>
    public enum WebErrorStatus
    {
        Unknown = 0, CertificateCommonNameIsIncorrect = 1, CertificateExpired = 2, CertificateIsInvalid = 5,
        ServerUnreachable = 6, Timeout = 7, CannotConnect = 14, Unauthorized = 401, Forbidden = 403,
        NotFound = 404, InternalServerError = 500,
    }

    public sealed class WebViewControlNavigationStartingEventArgs : EventArgs
    {
        public WebViewControlNavigationStartingEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
        public bool Cancel { get; set; }
    }

    public sealed class WebViewControlContentLoadingEventArgs : EventArgs
    {
        public WebViewControlContentLoadingEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public sealed class WebViewControlNavigationCompletedEventArgs : EventArgs
    {
        public WebViewControlNavigationCompletedEventArgs(Uri uri, bool isSuccess, WebErrorStatus webErrorStatus)
        {
            Uri = uri;
            IsSuccess = isSuccess;
            WebErrorStatus = webErrorStatus;
        }
        public Uri Uri { get; }
        public bool IsSuccess { get; }
        public WebErrorStatus WebErrorStatus { get; }
    }
}
