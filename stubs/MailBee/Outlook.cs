// Stand-in for the commercial MailBee library (not served): the called members only, over MimeKit/MailKit.
// No served package reads Outlook .pst files, so PstReader reads a folder tree instead:
// - each sub-folder of the given path is a PST folder: the root folders are the immediate
//   sub-folders; with GetPstRootFolders(true) the nested ones follow, named by their relative
//   path ("Inbox/Sub");
// - each .eml file in a folder is a PstMessage, any other file a PstItem of type Other;
// - PstID is a stable 64-bit FNV-1a hash of the file's path relative to the root.
// Where the path is a .pst FILE, it is first extracted with Debian's `readpst -e -o <tempdir> <file>`
// (package pst-utils), which writes each message as a numbered .eml file in a folder per PST
// folder; that tree is read (from inside its single top folder, the PST's own root) and Close()
// deletes it. A missing path throws FileNotFoundException.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using MailBee.Mime;

namespace MailBee.Outlook
{
    public enum PstItemType { Message, Other }

    public class PstItem
    {
        internal readonly string path;

        internal PstItem(string path, string relativePath, PstItemType type)
        {
            this.path = path;
            PstType = type;
            PstID = StableId(relativePath);
        }

        public PstItemType PstType { get; }

        public long PstID { get; }

        static long StableId(string relativePath)
        {
            ulong hash = 14695981039346656037;
            foreach (byte b in Encoding.UTF8.GetBytes(relativePath.Replace('\\', '/')))
                hash = (hash ^ b) * 1099511628211;
            return (long)(hash & long.MaxValue);
        }
    }

    public class PstMessage : PstItem
    {
        internal PstMessage(string path, string relativePath) : base(path, relativePath, PstItemType.Message) { }

        /// <summary>The message read from its .eml file; IsEntire is false when the file does not parse.</summary>
        public MailMessage GetAsMailMessage()
        {
            var message = new MailMessage();
            message.LoadMessage(File.ReadAllBytes(path));
            return message;
        }
    }

    public class PstItemCollection : ReadOnlyCollection<PstItem>
    {
        internal PstItemCollection(IList<PstItem> items) : base(items) { }
    }

    public class PstFolder
    {
        internal PstFolder(string name, PstItemCollection items)
        {
            Name = name;
            Items = items;
        }

        public string Name { get; }

        public PstItemCollection Items { get; }
    }

    public class PstFolderCollection : ReadOnlyCollection<PstFolder>
    {
        internal PstFolderCollection(IList<PstFolder> folders) : base(folders) { }
    }

    public class PstReader
    {
        readonly string root;
        string extractedTo;

        /// <summary>Accepted and ignored: it is the key of the outside library.</summary>
        public static string LicenseKey { get; set; }

        public PstReader(string path)
        {
            if (Directory.Exists(path))
                root = path;
            else if (File.Exists(path))
                root = Extract(path);
            else
                throw new FileNotFoundException("PST file or folder not found: " + path, path);
        }

        string Extract(string pstFile)
        {
            extractedTo = Path.Combine(Path.GetTempPath(), "pst-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(extractedTo);
            var start = new ProcessStartInfo("readpst", "-q -e -o \"" + extractedTo + "\" \"" + Path.GetFullPath(pstFile) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            try
            {
                Process process;
                try
                {
                    process = Process.Start(start);
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    throw new InvalidOperationException("Reading a .pst file needs readpst (Debian package pst-utils): " + e.Message, e);
                }
                var stdout = process.StandardOutput.ReadToEndAsync();
                string errors = process.StandardError.ReadToEnd();
                stdout.Wait();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidDataException("readpst could not read " + pstFile + ": " + (errors + stdout.Result).Trim());
            }
            catch
            {
                Close();
                throw;
            }
            // readpst writes one top folder, named after the PST's root; its sub-folders are the PST folders.
            string[] top = Directory.GetDirectories(extractedTo);
            return top.Length == 1 && Directory.GetFiles(extractedTo).Length == 0 ? top[0] : extractedTo;
        }

        /// <summary>The immediate sub-folders; with includeSubfolders the nested ones too, named by relative path.</summary>
        public PstFolderCollection GetPstRootFolders(bool includeSubfolders)
        {
            var folders = new List<PstFolder>();
            var search = includeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string dir in Directory.GetDirectories(root, "*", search).OrderBy(d => Relative(d).Count(c => c == '/')).ThenBy(d => d, StringComparer.Ordinal))
            {
                var items = new List<PstItem>();
                foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (string.Equals(Path.GetExtension(file), ".eml", StringComparison.OrdinalIgnoreCase))
                        items.Add(new PstMessage(file, Relative(file)));
                    else
                        items.Add(new PstItem(file, Relative(file), PstItemType.Other));
                }
                folders.Add(new PstFolder(Relative(dir), new PstItemCollection(items)));
            }
            return new PstFolderCollection(folders);
        }

        string Relative(string path)
        {
            return path.Substring(root.Length).Replace('\\', '/').Trim('/');
        }

        /// <summary>Deletes the folder a .pst file was extracted to; folders already read keep their names.</summary>
        public void Close()
        {
            if (extractedTo == null)
                return;
            try
            {
                Directory.Delete(extractedTo, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            extractedTo = null;
        }
    }
}
