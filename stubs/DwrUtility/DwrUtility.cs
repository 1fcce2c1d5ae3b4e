// Stand-in for the maker's DwrUtility library (not served by any registry): only the members the
// program calls, written from its callers, doing the real work.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace DwrUtility
{
    public static class ObjectExt
    {
        public static bool IsWhiteSpace(this string s) => string.IsNullOrWhiteSpace(s);

        public static bool IsContains(this string s, string part) =>
            s != null && part != null && s.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        public static bool IsEquals(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>The number the text holds, or 0 when it holds none.</summary>
        public static int ToInt(this string s) => int.TryParse(s?.Trim(), out var i) ? i : 0;

        /// <summary>The absolute http or https address the text holds, or null.</summary>
        public static Uri ToUri(this string s) =>
            Uri.TryCreate(s?.Trim(), UriKind.Absolute, out var u) && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps) ? u : null;

        public static string ToMd5(this string s)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")).Select(b => b.ToString("x2")));
            }
        }

        public static SqlGuid ToSqlGuid(this string s) => new SqlGuid(Guid.Parse(s));

        /// <summary>The text as an argument for the shell; it is passed on unchanged.</summary>
        public static string AsAgu(this string s) => s;

        public static void CreateDir(this string dir)
        {
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        }

        public static void CreateDirByFilePath(this string filePath)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrEmpty(dir)) dir.CreateDir();
        }
    }

    public static class FileHelper
    {
        /// <summary>Deletes the file; with throwOnError false a failure is ignored.</summary>
        public static void DeleteFile(string path, bool throwOnError)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
            }
            catch (Exception) when (!throwOnError)
            {
            }
        }

        public static string ReadText(string path) => File.ReadAllText(path, Encoding.UTF8);
    }

    public static class DirectoryHelper
    {
        /// <summary>Every file below the folder, sub-folders included.</summary>
        public static List<string> GetFiles(string dir) => Directory.GetFiles(dir, "*", SearchOption.AllDirectories).ToList();
    }

    public static class EncryptionHelper
    {
        private static DESCryptoServiceProvider Des(string key)
        {
            var k = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
            return new DESCryptoServiceProvider { Key = k, IV = k };
        }

        public static string EncryptDes(string text, string key)
        {
            using (var des = Des(key))
            using (var enc = des.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptDes(string text, string key)
        {
            using (var des = Des(key))
            using (var dec = des.CreateDecryptor())
            {
                var data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}

namespace DwrUtility.Lists
{
    public static class ListExt
    {
        /// <summary>Hands the items on in batches of at most size items.</summary>
        public static void ForBatch<T>(this IEnumerable<T> items, int size, Action<List<T>> action)
        {
            var batch = new List<T>(size);
            foreach (var item in items)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    action(batch);
                    batch = new List<T>(size);
                }
            }
            if (batch.Count > 0) action(batch);
        }
    }
}

namespace DwrUtility.Nets
{
    /// <summary>Measures the bytes all network interfaces received per second.</summary>
    public class NetSpeed
    {
        private long lastBytes = Received();
        private DateTime lastTime = DateTime.Now;

        private static long Received()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Sum(n => n.GetIPv4Statistics().BytesReceived);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Kilobytes received per second since the last call.</summary>
        public double GetReceivedSpeed()
        {
            var bytes = Received();
            var now = DateTime.Now;
            var seconds = (now - lastTime).TotalSeconds;
            var speed = seconds > 0 ? Math.Round((bytes - lastBytes) / 1024.0 / seconds, 1) : 0;
            lastBytes = bytes;
            lastTime = now;
            return Math.Max(0, speed);
        }
    }
}
