using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tool.Service
{
    internal static class FileImportReader
    {
        /// <summary>The file's lines, trimmed, blank ones left out.</summary>
        internal static IEnumerable<string> ReadLines(string path) =>
            File.ReadAllLines(path, Encoding.UTF8).Select(p => p.Trim()).Where(p => p.Length > 0);
    }
}
