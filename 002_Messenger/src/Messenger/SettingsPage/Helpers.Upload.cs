/*
 * Uploads a profile photo held in memory. Given a cancellation token, UploadPartsStep runs the
 * shared chunked uploader on the current client. It turns the uploader's result into the InputFile
 * entry that describes the uploaded parts, or fails the async workflow when the upload reports an
 * error.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MessengerClient = Messenger.Shared.Client.MessengerClient;

namespace Messenger.SettingsPage
{
    public static partial class ProfilePage
    {
        public static partial class Helpers
        {
            /// <summary>
            /// Uploads the stream in 64 KiB parts over the current client, then names the uploaded
            /// file (id, part count, MD5) as the InputFile the profile photo request takes.
            /// </summary>
            [Serializable]
            internal sealed class UploadPartsStep : FSharpFunc<CancellationToken, FSharpAsync<InputFile>>
            {
                public MemoryStream stream;
                /// <summary>
                /// size is the byte count used to work out the part count; fileId names the upload
                /// on both the upload and the InputFile.
                /// </summary>
                public long size, fileId;
                public string md5;

                internal UploadPartsStep(MemoryStream stream, long size, long fileId, string md5)
                {
                    this.stream = stream; this.size = size; this.fileId = fileId; this.md5 = md5;
                }

                public override FSharpAsync<InputFile> Invoke(CancellationToken token)
                {
                    // The source is linked to the caller's token, so cancelling that token also
                    // cancels the source handed to the uploader.
                    CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                    FSharpAsync<FSharpResult<bool, string>> upload = Shared.FileApi.upload<MessengerClient>(65536L, fileId, stream,
                        FuncConvert.FromFunc((Shared.SystemTypes.FileUpload data) => FuncConvert.FromFunc((MessengerClient client) => Shared.Upload.uploadFile(data, client))),
                        cts, Shared.Client.current);
                    // This is the ceiling of size over 64 KiB. For example, 100000 bytes gives
                    // 165535 / 65536 = 2 parts, 65536 bytes gives 1, and 0 bytes gives 0.
                    int parts = (int)((size + 65535L) / 65536L);
                    return global::Async.map(FuncConvert.FromFunc((FSharpResult<bool, string> result) =>
                    {
                        // An Error result throws inside the mapping, so the returned async fails
                        // with the error text and yields no InputFile.
                        if (result.IsError) throw new Exception("Upload failed: " + result.ErrorValue);
                        // The file name sent is fixed as avatar.jpg, whatever the stream holds.
                        return InputFile.NewInputFileEntry(new InputFileEntry(fileId, parts, "avatar.jpg", md5));
                    }), upload);
                }
            }
        }
    }
}
