using System;
using System.Security.Cryptography;
using System.Text;

namespace outlook2jira.Settings
{
    /// <summary>
    /// Protects credentials for the current Windows user, so the settings file holds no
    /// credential as plain text.
    /// </summary>
    public static class TextUtils
    {
        public static byte[] Protect(byte[] data)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        public static byte[] Unprotect(byte[] data)
        {
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }

        /// <summary>
        /// Plain text as stored in the settings: Base64 of the protected UTF-8 bytes.
        /// </summary>
        public static string ProtectToBase64(string plain)
        {
            return Convert.ToBase64String(Protect(Encoding.UTF8.GetBytes(plain ?? string.Empty)));
        }

        public static string UnprotectFromBase64(string stored)
        {
            if (string.IsNullOrEmpty(stored))
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(Unprotect(Convert.FromBase64String(stored)));
        }
    }
}
