using System;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Platform.Dependency
{
    /// <summary>
    /// The platform's reader of content URIs (a stream, or the failure).
    /// </summary>
    public sealed class FileGetByUriAsync
    {
        public readonly FSharpFunc<string, FSharpAsync<FSharpResult<Stream, Exception>>> getFileStreamByUriAsync;

        public FileGetByUriAsync(FSharpFunc<string, FSharpAsync<FSharpResult<Stream, Exception>>> getFileStreamByUriAsync)
        {
            this.getFileStreamByUriAsync = getFileStreamByUriAsync;
        }
    }

    /// <summary>
    /// The platform's check that a file (path or URI) exists.
    /// </summary>
    public sealed class FileExists
    {
        public readonly FSharpFunc<string, bool> fileExists;

        public FileExists(FSharpFunc<string, bool> fileExists)
        {
            this.fileExists = fileExists;
        }
    }

    /// <summary>
    /// The iOS app container's folder path (the root of Documents).
    /// </summary>
    public sealed class ContainerUrl
    {
        public readonly string item;

        public ContainerUrl(string item)
        {
            this.item = item;
        }
    }
}
