using System.Text;
using System.Text.RegularExpressions;

namespace Licensing
{
    internal static class StringChecks
    {
        // Ends each record written by RecordWriter; Escape keeps it out of the text.
        internal const string Separator = "\n";

        internal static bool IsNullOrEmpty(string text)
        {
            return text == null || text.Length == 0;
        }

        internal static bool IsNullOrEmpty(byte[] bytes)
        {
            return bytes == null || bytes.Length == 0;
        }

        internal static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace(Separator, "\\n");
        }

        internal static string WildcardToRegex(string pattern)
        {
            return "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }

        internal static bool BytesEqual(byte[] a, int offsetA, byte[] b, int offsetB, int count)
        {
            if (a == null || b == null || a.Length < offsetA + count || b.Length < offsetB + count)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (a[offsetA + i] != b[offsetB + i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
