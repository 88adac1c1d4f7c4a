/*
 * Access checks that attempt the operation and turn permission and I/O failures into false. Any
 * other exception, such as one caused by a malformed path, still reaches the caller.
 */
using System;
using System.IO;

namespace CustomControl
{
    /// <summary>
    /// Whether the current user may read and write data in a folder (or a file): found by trying,
    /// so the answer holds whatever decides it (permissions, read-only media, ACLs).
    /// </summary>
    public class UserFileAccessRights
    {
        private readonly string path;

        public UserFileAccessRights(string path)
        {
            this.path = path;
        }

        public bool canReadData()
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // Listing the entries is the read test; the result is discarded.
                    Directory.GetFileSystemEntries(path);
                }
                else
                {
                    // A missing file throws FileNotFoundException, an IOException, so a
                    // nonexistent path reads as false.
                    File.OpenRead(path).Dispose();
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public bool canWriteData()
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // A random name avoids clashing with an existing file in the folder.
                    string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                    // DeleteOnClose removes the probe as soon as it is disposed, so a successful
                    // check leaves no file behind.
                    File.Create(probe, 1, FileOptions.DeleteOnClose).Dispose();
                }
                else if (File.Exists(path))
                {
                    // Opens the existing file for writing without truncating it, so its contents
                    // are kept.
                    File.OpenWrite(path).Dispose();
                }
                else
                {
                    // A path that is neither a folder nor a file cannot be written and returns
                    // false without trying.
                    return false;
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
