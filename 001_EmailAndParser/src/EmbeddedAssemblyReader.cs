using System.IO;

namespace EmailAndParser
{
    /// <summary>
    /// Reads the embedded assembly's resource stream. Its encoding is not decoded here: the
    /// stream's bytes are returned unchanged.
    /// </summary>
    internal static class EmbeddedAssemblyReader
    {
        internal static byte[] ReadAssemblyBytes(Stream stream)
        {
            MemoryStream bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return bytes.ToArray();
        }
    }
}
