using System.IO;

namespace A
{
    /// <summary>
    /// Reads the embedded assembly's resource stream. Its encoding is not decoded here: the
    /// stream's bytes are returned unchanged.
    /// </summary>
    internal static class ce11ca0193256a91c0450d6b31eb5ca9b
    {
        internal static byte[] cc9932001371531bd918eda8efedfb81e(Stream stream)
        {
            MemoryStream bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return bytes.ToArray();
        }
    }
}
