using System;
using System.IO;
using Messenger.Core;

namespace Messenger.Platform
{
    public static partial class File
    {
        /// <summary>
        /// The MD5 of the file at a local path, read directly (the fallback when the platform
        /// cannot open the location): 32 uppercase hex characters, as getFileMd5Hash gives.
        /// </summary>
        internal static string getFileHashManaged(string uri)
        {
            string path = uri.StartsWith("file://", StringComparison.Ordinal) ? new System.Uri(uri).LocalPath : uri;
            using (Stream stream = System.IO.File.OpenRead(path))
                return BitConverter.ToString(Hash.md5(stream)).Replace("-", string.Empty);
        }
    }
}
