/*
 * Small helpers for JSON, URLs and text, plus two adapters that let the JWT package use
 * Newtonsoft.Json and its own Base64Url encoder. GetModel reads a token's payload only after it
 * has recomputed the token's HMAC-SHA256 signature with the given key. On a mismatch or any error
 * it returns a fresh T, so callers get neither an exception nor null from it.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Security.Cryptography;
using JWT;
using Newtonsoft.Json;

namespace Tool.Common
{
    internal static class JsonHelper
    {
        internal static string ToSerialize(object o) => JsonConvert.SerializeObject(o);

        internal static T ToDeserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json);

        internal static bool IsHttpUrl(string s) =>
            s != null && (s.Trim().StartsWith("http://", StringComparison.OrdinalIgnoreCase) || s.Trim().StartsWith("https://", StringComparison.OrdinalIgnoreCase));
    }

    internal static class StringExt
    {
        internal static bool IsEqual(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Relative or malformed input such as "a/b" fails Uri.TryCreate and gives the empty host.
    /// </summary>
    internal static class UrlTools
    {
        /// <summary>The host of the URL, or empty when it is not one.</summary>
        internal static string GetHost(string url) => Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var u) ? u.Host : "";
    }

    /// <summary>
    /// The constant is used as a pattern and matches one backslash, closing bracket, opening
    /// bracket, caret or hyphen.
    /// </summary>
    internal static class RegexPatterns
    {
        /// <summary>The characters that need escaping inside a character class.</summary>
        internal const string ClassSpecialChars = @"[\\\]\[\^\-]";
    }

    internal static class TextTools
    {
        /// <summary>The text's characters, each once, those matching the pattern escaped.</summary>
        internal static List<string> EscapeEach(string text, string pattern, bool ignoreCase)
        {
            var reg = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            // Distinct keeps each character's first occurrence in order, so with ClassSpecialChars
            // the text "a-a]" gives a, \- and \].
            return text.Distinct().Select(c => reg.IsMatch(c.ToString()) ? "\\" + c : c.ToString()).ToList();
        }
    }

    /// <summary>Newtonsoft.Json for the JWT package.</summary>
    internal class JsonSerializerAdapter : IJsonSerializer
    {
        public object Deserialize(Type type, string json) => JsonConvert.DeserializeObject(json, type);

        public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    }

    internal class Base64UrlEncoder : IBase64UrlEncoder
    {
        private readonly JwtBase64UrlEncoder inner = new JwtBase64UrlEncoder();

        public byte[] Decode(string input) => inner.Decode(input);

        public string Encode(byte[] input) => inner.Encode(input);
    }

    internal static class JwtDecoderExt
    {
        /// <summary>The token's payload when its HS256 signature is made with the key; an empty model otherwise.</summary>
        internal static T GetModel<T>(this JwtDecoder decoder, string token, string key) where T : new()
        {
            try
            {
                var parts = token.Split('.');
                var enc = new Base64UrlEncoder();
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
                {
                    // The signature is Base64Url of HMAC-SHA256 over header.payload. A token
                    // without two dots throws at parts[1] and ends in the catch.
                    var sig = enc.Encode(hmac.ComputeHash(Encoding.UTF8.GetBytes(parts[0] + "." + parts[1])));
                    if (parts.Length != 3 || sig != parts[2]) return new T();
                }
                // Decoding is reached only after the recomputed signature matched the token's
                // third part.
                return decoder.DecodeToObject<T>(token);
            }
            catch (Exception)
            {
                return new T();
            }
        }
    }
}
