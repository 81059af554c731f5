namespace Obsalin
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class StringHelper
    {
        /// <summary>The text between the first start and the next end after it; empty when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0)
            {
                return "";
            }
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        /// <summary>Encrypts under the RSA key container named by key, as base64.</summary>
        public static string EncryptRSA(this string text, string key)
        {
            return Convert.ToBase64String(Rsa(key).Encrypt(Encoding.UTF8.GetBytes(text), false));
        }

        public static string DecryptRSA(this string text, string key)
        {
            return Encoding.UTF8.GetString(Rsa(key).Decrypt(Convert.FromBase64String(text), false));
        }

        private static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
        }
    }
}
