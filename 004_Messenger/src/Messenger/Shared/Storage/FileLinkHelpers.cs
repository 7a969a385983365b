using System;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger.Shared.Storage
{
    using FileLinkRecord = Messenger.Shared.Storage.Types.FileLink;

    /// <summary>Files picked to send: their stored link and the media that sends them.</summary>
    public static partial class Helpers
    {
        /// <summary>
        /// The link of a file about to be sent as randomId's message: a stored link of the same md5 and type that is
        /// already on the server, else a new link (path, hash, name, type, no server link). Either way randomId is
        /// recorded as the link's temporary id, which the send queue looks it up by.
        /// </summary>
        public static FSharpAsync<FileLinkRecord> getFileLinkForMd5(long randomId, string fileName, string path, Types.FileLinkType type, string md5Hash) =>
            DefaultAsyncBuilder.Bind(
                Sql.readOne(FileLink.readValue, Sql.cmd("SELECT * FROM FileLink WHERE MD5Hash = :hash AND FileLinkType = :type AND ServerId IS NOT NULL AND AccessHash IS NOT NULL LIMIT 1",
                    ("hash", md5Hash), ("type", (int)type))),
                FuncConvert.FromFunc<FSharpOption<FileLinkRecord>, FSharpAsync<FileLinkRecord>>(found =>
                    DefaultAsyncBuilder.Bind(found != null ? DefaultAsyncBuilder.Return(found.Value) : FileLink.addAsync(new FileLinkRecord(0L, path, md5Hash, fileName, type, null)),
                        FuncConvert.FromFunc<FileLinkRecord, FSharpAsync<FileLinkRecord>>(link =>
                            Async.map(FuncConvert.FromFunc<Unit, FileLinkRecord>(_ => link), FileLink.writeTemporaryAsync(randomId, link.Id))))));

        /// <summary>
        /// The media that sends the linked file as a document: the uploaded-document media (the send queue uploads the
        /// file into it), named fileName, with the file's mime type and a file-name attribute added to attributes.
        /// A link already on the server is sent the same way: the schema's InputDocumentEntry carries no id yet.
        /// </summary>
        public static InputMedia getInputMediaDocumentFromFileLink(string fileName, string md5Hash, FileLinkRecord link, DocumentAttribute[] attributes)
        {
            var attrs = attributes.Any(a => a is DocumentAttribute.DocumentAttributeFilename) ? attributes
                : attributes.Append(DocumentAttribute.NewDocumentAttributeFilename(new DocumentAttributeFilename(fileName))).ToArray();
            return InputMedia.NewInputMediaUploadedDocument(new InputMediaUploadedDocument(false,
                InputFile.NewInputFileEntry(new InputFileEntry(link.Id, 0, fileName, md5Hash)), null,
                ApiExtensions.MimeTypes.getMimeType(System.IO.Path.GetExtension(fileName)), attrs, null, null));
        }
    }
}
