using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    public static partial class Dependencies
    {
        public partial class ShareExtensionsDependency
        {
            /// <summary>
            /// Text shared as a file: written to a fresh temp file.
            /// </summary>
            internal Java.IO.File getTempFileWithContent(string content)
            {
                var file = getTempFile("shared.txt");
                System.IO.File.WriteAllText(file.Path, content);
                return file;
            }

            /// <summary>
            /// A copy of the file in a fresh temp folder, where the FileProvider can serve it.
            /// </summary>
            internal Java.IO.File getShareableFile(Java.IO.File file)
            {
                var copy = getTempFile(file.Name);
                System.IO.File.Copy(file.Path, copy.Path, true);
                return copy;
            }
        }

        internal sealed partial class ShareImplementation
        {
            private static FSharpAsync<Unit> SharingErrorAsync(Exception error)
            {
                LogTrace("Sharing failed: %O", error);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
    }
}
