using System;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Content.PM;

namespace FentaRia.Droid.Helper
{
    /// <summary>
    /// The 11-character app hash that an SMS must end with for the SMS Retriever to deliver it to
    /// this app: SHA-256 of the package name and signing certificate, its first 9 bytes in base64.
    /// </summary>
    public static class AppHashKeyHelper
    {
        const int NumHashedBytes = 9;
        const int NumBase64Chars = 11;

        /// <summary>Returns null when the package's signature can't be read.</summary>
        public static string GetAppHashKey(Context context)
        {
            try
            {
                string packageName = context.PackageName;
                var signatures = context.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Signatures).Signatures;
                string appInfo = packageName + " " + signatures[0].ToCharsString();
                using (var sha256 = SHA256.Create())
                {
                    byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(appInfo));
                    return Convert.ToBase64String(hash, 0, NumHashedBytes).Substring(0, NumBase64Chars);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
