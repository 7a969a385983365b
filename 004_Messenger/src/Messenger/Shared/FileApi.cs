using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Core;
using MtProto.Api.Scheme.Common;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Shared
{
    public static class Upload
    {
        /// <summary>Sends one part: files over 10 MiB go as big-file parts (they carry the part count).</summary>
        public static FSharpAsync<FSharpResult<Bool, RequestError>> uploadFile(SystemTypes.FileUpload data, Client.ProtoConnection client) =>
            data.FileTotalParts == null
                ? RequestApi.executeAsync(client, MtProto.Client.Api.Upload.saveFilePart(data.FileId, data.FilePart, data.Bytes))
                : RequestApi.executeAsync(client, MtProto.Client.Api.Upload.saveBigFilePart(data.FileId, data.FilePart, data.FileTotalParts.Value, data.Bytes));
    }

    public static class FileApi
    {
        public const long BigFileSize = 10485760L;

        /// <summary>(key, event): the key of an upload is its file id.</summary>
        public static readonly EventStream<Tuple<string, FileEvent>> fileEventStream = new EventStream<Tuple<string, FileEvent>>();

        static readonly ConcurrentDictionary<string, int> progress = new ConcurrentDictionary<string, int>();

        public static int getFileProgress(string key) => progress.TryGetValue(key, out var p) ? p : 0;

        public static void setFileProgress(string key, FileEvent e)
        {
            progress[key] = e is FileEvent.Compression c ? c.Item : ((FileEvent.UploadDownload)e).Item;
            fileEventStream.Pub(Tuple.Create(key, e));
        }

        /// <summary>
        /// Sends the stream part by part (partSize bytes each) with uploadPart; a part that fails is
        /// tried again up to three times. Ok true when every part went, Error with the reason
        /// otherwise (also when cancelled).
        /// </summary>
        public static FSharpAsync<FSharpResult<bool, string>> upload<c>(long partSize, long fileId, Stream stream, FSharpFunc<SystemTypes.FileUpload, FSharpFunc<c, FSharpAsync<FSharpResult<Bool, RequestError>>>> uploadPart, CancellationTokenSource cancellation, c client) =>
            FSharpAsync.AwaitTask(Task.Run(async () =>
            {
                var key = fileId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                var length = stream.Length;
                var parts = (int)((length + partSize - 1) / partSize);
                var total = length > BigFileSize ? FSharpOption<int>.Some(parts) : null;
                var buffer = new byte[partSize];
                for (var part = 0; part < parts; part++)
                {
                    if (cancellation.IsCancellationRequested) return FSharpResult<bool, string>.NewError("Cancelled");
                    stream.Seek(part * partSize, SeekOrigin.Begin);
                    var read = 0;
                    while (read < partSize)
                    {
                        var n = await stream.ReadAsync(buffer, read, (int)partSize - read);
                        if (n == 0) break;
                        read += n;
                    }
                    var bytes = new byte[read];
                    Array.Copy(buffer, bytes, read);
                    var data = new SystemTypes.FileUpload(fileId, part, total, bytes);
                    FSharpResult<Bool, RequestError> result = default;
                    for (var attempt = 0; attempt < 3; attempt++)
                    {
                        result = await FSharpAsync.StartAsTask(uploadPart.Invoke(data).Invoke(client), null, FSharpOption<CancellationToken>.Some(cancellation.Token));
                        if (result.IsOk) break;
                        // The media connection dropped: it is made again and the part goes again (the server keeps the parts before it).
                        // The main connection (Client.current) is left to its own reconnect: stopped here, it stayed down when the start was cancelled.
                        if (!(result.ErrorValue is RequestError.RpcError) && (object)client is Client.ProtoConnection connection && connection.MediaOnly)
                        {
                            Client.stopConnection(connection);
                            await FSharpAsync.StartAsTask(Client.startConnection(connection, 30000, connection.OnDrop), null, FSharpOption<CancellationToken>.Some(cancellation.Token));
                        }
                    }
                    if (result.IsError) return FSharpResult<bool, string>.NewError(result.ErrorValue.ToString());
                    setFileProgress(key, FileEvent.NewUploadDownload((part + 1) * 100 / parts));
                }
                return FSharpResult<bool, string>.NewOk(true);
            }));

        public const int DownloadPartSize = 524288;

        /// <summary>
        /// Fetches the file at location part by part into path (size: the expected byte count, 0 when
        /// unknown). None when a request fails or cts is cancelled; a partial file is deleted.
        /// </summary>
        public static FSharpAsync<FSharpOption<FileResult>> download(MtProto.Client.Client.MtProtoClient client, InputFileLocation location, int size, string path, CancellationTokenSource cts) =>
            FSharpAsync.AwaitTask(Task.Run(async () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                try
                {
                    using (var file = File.Create(path))
                    {
                        for (var offset = 0; size <= 0 || offset < size; offset += DownloadPartSize)
                        {
                            var result = cts.IsCancellationRequested ? FSharpResult<MtProto.Api.Scheme.Upload.File, RequestError>.NewError(null)
                                : await FSharpAsync.StartAsTask(RequestApi.executeAsync(client, MtProto.Client.Api.Upload.getFile(false, location, offset, DownloadPartSize)), null, FSharpOption<CancellationToken>.Some(cts.Token));
                            if (result.IsError) { file.Close(); File.Delete(path); return (FSharpOption<FileResult>)null; }
                            var bytes = result.ResultValue.Bytes;
                            await file.WriteAsync(bytes, 0, bytes.Length);
                            if (bytes.Length < DownloadPartSize) break;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    File.Delete(path);
                    return null;
                }
                return FSharpOption<FileResult>.Some(new FileResult(path));
            }));
    }
}
