/*
 * Turns a series of text fields into one UTF-8 byte array held in memory, with a separator after
 * every field. A null field writes only the separator. An empty field writes a marker before it. A
 * one-character field equal to that marker is swapped for another table string, so it cannot be
 * read back as empty. Call WriteText once per field, then call GetBytes. The first non-null
 * GetBytes result is cached, so later writes do not change what it returns, and SetBytes replaces
 * that cached array directly.
 */
using System;
using System.IO;

namespace Licensing
{
    internal class RecordWriter
    {
        internal MemoryStream Memory;
        internal byte[] Result;
        /// <summary>
        /// This reusable encode buffer only grows. A 300-byte field against 200 bytes becomes
        /// Max(300, 400) = 400 bytes.
        /// </summary>
        internal byte[] Scratch = new byte[200];

        internal RecordWriter()
        {
            Memory = new MemoryStream();
        }

        private static byte[] SeparatorBytes = System.Text.Encoding.UTF8.GetBytes(StringChecks.Separator);
        private static byte[] EmptyMarkerBytes = System.Text.Encoding.UTF8.GetBytes(StringTable.GetString(15914));

        internal void WriteText(string text)
        {
            if (text == null)
            {
                Memory.Write(SeparatorBytes, 0, SeparatorBytes.Length);
                return;
            }
            else if (text.Length == 0)
            {
                Memory.Write(EmptyMarkerBytes, 0, EmptyMarkerBytes.Length);
                Memory.Write(SeparatorBytes, 0, SeparatorBytes.Length);
                return;
            }
            else if (text.Length == 1)
            {
                if (text == StringTable.GetString(15914))
                {
                    text = StringTable.GetString(15917);
                }
            }

            // Escaping runs after the marker swap, so the swapped text is escaped as well.
            text = StringChecks.Escape(text);

            int byteCount = System.Text.Encoding.UTF8.GetByteCount(text);
            if (byteCount > Scratch.Length)
            {
                Scratch = new byte[Math.Max(byteCount, Scratch.Length * 2)];
            }
            int bytes = System.Text.Encoding.UTF8.GetBytes(text, 0, text.Length, Scratch, 0);
            Memory.Write(Scratch, 0, bytes);
            Memory.Write(SeparatorBytes, 0, SeparatorBytes.Length);
        }

        internal byte[] GetBytes()
        {
            if (Result != null)
            {
                return Result;
            }

            // If nothing has been written, this returns null rather than an empty array and caches
            // nothing.
            if (Memory.Position == 0L)
            {
                return null;
            }

            Result = Memory.ToArray();
            return Result;
        }

        internal void SetBytes(byte[] bytes)
        {
            Result = bytes;
        }
    }
}
