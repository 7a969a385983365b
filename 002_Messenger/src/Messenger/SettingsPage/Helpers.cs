/*
 * Builds an asynchronous workflow that turns an in-memory stream into an InputFile.
 * StreamInputFileWorkflow calls its stream factory and wraps the result in an async using block,
 * so the stream is disposed when the inner workflow ends. InputFileFromStream reads the size,
 * draws a random file id, hashes the content and rewinds the stream. It then hands these values to
 * UploadPartsStep, which AsyncBindStep runs with the workflow's current cancellation token.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.SettingsPage
{
    public static partial class ProfilePage
    {
        public static partial class Helpers
        {
            [Serializable]
            internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<InputFile>, AsyncReturn>
            {
                public FSharpAsync<CancellationToken> computation;

                public FSharpFunc<CancellationToken, FSharpAsync<InputFile>> binder;

                internal AsyncBindStep(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<InputFile>> binder)
                {
                    this.computation = computation;
                    this.binder = binder;
                }

                /// <summary>
                /// Runs computation first, then feeds the token it yields into binder, continuing
                /// in the same async context.
                /// </summary>
                public override AsyncReturn Invoke(AsyncActivation<InputFile> ctxt)
                {
                    return AsyncPrimitives.Bind<InputFile, CancellationToken>(ctxt, computation, binder);
                }
            }

            [Serializable]
            internal sealed class InputFileFromStream : FSharpFunc<MemoryStream, FSharpAsync<InputFile>>
            {
                internal InputFileFromStream()
                {
                }

                public override FSharpAsync<InputFile> Invoke(MemoryStream stream)
                {
                    long size = stream.Length;
                    // Eight random bytes are read as a 64-bit integer, and Math.Abs keeps the
                    // returned id non-negative.
                    long fileId = Math.Abs(BitConverter.ToInt64(Core.Core.getRandomBytes(8), 0));
                    // BitConverter.ToString gives pairs such as "9E-10-7D"; removing the dashes
                    // leaves a plain hex string like "9E107D".
                    string md5 = BitConverter.ToString(Core.Hash.md5(stream)).Replace("-", string.Empty);
                    // Rewinding lets the upload read from the first byte, whatever position
                    // hashing left the stream at.
                    stream.Seek(0L, SeekOrigin.Begin);

                    FSharpFunc<CancellationToken, FSharpAsync<InputFile>> upload = new UploadPartsStep(stream, size, fileId, md5);
                    return AsyncPrimitives.MakeAsync<InputFile>(new AsyncBindStep(FSharpAsync.CancellationToken, upload));
                }
            }

            [Serializable]
            internal sealed class StreamInputFileWorkflow : FSharpFunc<Unit, FSharpAsync<InputFile>>
            {
                public FSharpFunc<Unit, MemoryStream> stream;

                internal StreamInputFileWorkflow(FSharpFunc<Unit, MemoryStream> stream)
                {
                    this.stream = stream;
                }

                public override FSharpAsync<InputFile> Invoke(Unit unitVar)
                {
                    // F# unit is passed as null, and Using disposes the stream whether the inner
                    // workflow succeeds or fails.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<MemoryStream, InputFile>(stream.Invoke(null), new InputFileFromStream());
                }
            }
        }
    }
}
